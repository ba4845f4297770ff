using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.Lists;
using de.cyteren.integration.uci.java.v30.types;
using DisplayKey = IO.Swagger.Model.Attribute.DisplayKeyEnum;

namespace CYTEREN.Domain.Models.Uci.Account;

/// <summary>
/// Account data of a user of the phone server. NickName is the name shown: first and last name,
/// or the jabber id when the user has no name.
/// </summary>
public class UciUserData
{
    public int AccountId { get; set; }
    public string JabberId { get; set; } = string.Empty;
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public string NickName { get; set; } = string.Empty;
    public int? PrimaryInternalNumberId { get; set; }
    public List<UciUserPhoneNumber> PhoneNumbers { get; set; } = new();

    /// <summary>
    /// The primary internal number, else the first internal number, else empty.
    /// </summary>
    public string InternalPhoneNumber =>
        (PhoneNumbers.FirstOrDefault(number => number.IsInternalNumber && number.TelephoneNumberId == PrimaryInternalNumberId)
         ?? PhoneNumbers.FirstOrDefault(number => number.IsInternalNumber))?.PhoneNumber ?? string.Empty;

    public UciUserData()
    {
    }

    /// <summary>
    /// The other party of a call list entry: its account, jabber id, name and number.
    /// </summary>
    public UciUserData(UciCallListEntry uciCallListEntry)
    {
        AccountId = int.TryParse(uciCallListEntry.CallerAccountId, out var accountId) ? accountId : 0;
        JabberId = uciCallListEntry.CallerJabberId;
        NickName = uciCallListEntry.Name;
        if (!string.IsNullOrEmpty(uciCallListEntry.PhoneNumber))
        {
            PhoneNumbers.Add(new UciUserPhoneNumber(uciCallListEntry.PhoneNumber, false, false));
        }
    }

    /// <summary>
    /// The user of an address book entry: its account, jabber id, names, default e-mail address and
    /// its phone and fax numbers.
    /// </summary>
    public UciUserData(AddressBookEntryDetails addressBookEntryDetails)
    {
        AccountId = addressBookEntryDetails.AccountId ?? 0;
        JabberId = addressBookEntryDetails.JabberId ?? string.Empty;
        NickName = addressBookEntryDetails.Name;
        Email = addressBookEntryDetails.DefaultEmailAddress ?? string.Empty;
        foreach (var attribute in addressBookEntryDetails.Attributes.Where(attribute => !string.IsNullOrWhiteSpace(attribute.Value)))
        {
            switch (attribute.DisplayKey)
            {
                case DisplayKey.FIRSTNAME:
                    FirstName = attribute.Value!;
                    break;
                case DisplayKey.LASTNAME:
                    LastName = attribute.Value!;
                    break;
                case DisplayKey.TELBUSINESS or DisplayKey.TELMOBILE or DisplayKey.TELPRIVATE:
                    PhoneNumbers.Add(new UciUserPhoneNumber(attribute.Value!, false, false));
                    break;
                case DisplayKey.TELFAX:
                    PhoneNumbers.Add(new UciUserPhoneNumber(attribute.Value!, false, true));
                    break;
            }
        }
    }

    public UciUserData(UserData userData)
    {
        AccountId = userData.getAccountId();
        JabberId = userData.getJabberId() ?? string.Empty;
        FirstName = userData.getFirstName() ?? string.Empty;
        LastName = userData.getLastName() ?? string.Empty;
        Email = userData.getEmail() ?? string.Empty;
        PrimaryInternalNumberId = userData.getPrimaryInternalNumberId()?.intValue();
        var phoneNumbers = userData.getPhoneNumbers();
        for (var i = 0; i < (phoneNumbers?.size() ?? 0); i++)
        {
            if (phoneNumbers!.get(i) is UserPhoneNumber phoneNumber)
            {
                PhoneNumbers.Add(new UciUserPhoneNumber(phoneNumber));
            }
        }

        var name = $"{FirstName} {LastName}".Trim();
        NickName = string.IsNullOrEmpty(name) ? JabberId : name;
    }
}
