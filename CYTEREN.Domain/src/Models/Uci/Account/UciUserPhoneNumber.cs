/*
 * Holds one phone or fax number of a user account, built either from plain values or from the
 * server's UserPhoneNumber, whose missing number becomes an empty string.
 */
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Uci.Account;

/// <summary>
/// A phone or fax number of a user account.
/// </summary>
public class UciUserPhoneNumber
{
    public int TelephoneNumberId { get; }
    public string PhoneNumber { get; }
    public bool IsInternalNumber { get; }
    public bool IsFaxNumber { get; }

    /// <summary>
    /// Without a telephoneNumberId the id is 0; phoneNumber is stored as given.
    /// </summary>
    public UciUserPhoneNumber(string phoneNumber, bool isInternalNumber, bool isFaxNumber, int telephoneNumberId = 0)
    {
        TelephoneNumberId = telephoneNumberId;
        PhoneNumber = phoneNumber;
        IsInternalNumber = isInternalNumber;
        IsFaxNumber = isFaxNumber;
    }

    public UciUserPhoneNumber(UserPhoneNumber userPhoneNumber)
    {
        TelephoneNumberId = userPhoneNumber.getTelephoneNumberId();
        PhoneNumber = userPhoneNumber.getPhoneNumber() ?? string.Empty;
        IsInternalNumber = userPhoneNumber.isInternalNumber();
        IsFaxNumber = userPhoneNumber.isFaxNumber();
    }
}
