/*
 * Pairs a user's account data with the live state, and passes the account fields through as
 * read-only properties. The number lists are rebuilt from UciUserData on each read, so they
 * reflect its current numbers, and changes made to a returned list are not kept.
 */
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.UserState;

namespace CYTEREN.Domain.Models.Uci;

/// <summary>
/// A user of the phone server: the account data together with the user's live state.
/// </summary>
public class UciUser
{
    public UciUserData UciUserData { get; }
    public UciUserState UciUserState { get; }

    public int AccountId => UciUserData.AccountId;
    public string Name => UciUserData.NickName;
    public string JabberId => UciUserData.JabberId;
    public string Email => UciUserData.Email;
    /// <summary>
    /// Holds at most one address, the account e-mail; it is an empty list when that e-mail is null
    /// or empty.
    /// </summary>
    public List<string> EmailAddresses => string.IsNullOrEmpty(Email) ? new List<string>() : new List<string> { Email };
    public string InternalPhoneNumber => UciUserData.InternalPhoneNumber;

    /// <summary>
    /// Non-fax numbers only; an internal number is typed Internal and every other one Business.
    /// </summary>
    public List<UciPhoneNumber> PhoneNumbers => UciUserData.PhoneNumbers
                                                         .Where(number => !number.IsFaxNumber)
                                                         .Select(number => new UciPhoneNumber(number.PhoneNumber, number.IsInternalNumber ? UciPhoneNumberType.Internal : UciPhoneNumberType.Business))
                                                         .ToList();

    /// <summary>
    /// Fax numbers only, each typed Fax whether or not it is internal.
    /// </summary>
    public List<UciPhoneNumber> FaxNumbers => UciUserData.PhoneNumbers
                                                       .Where(number => number.IsFaxNumber)
                                                       .Select(number => new UciPhoneNumber(number.PhoneNumber, UciPhoneNumberType.Fax))
                                                       .ToList();

    public UciUser(UciUserData uciUserData, UciUserState uciUserState)
    {
        UciUserData = uciUserData;
        UciUserState = uciUserState;
    }
}
