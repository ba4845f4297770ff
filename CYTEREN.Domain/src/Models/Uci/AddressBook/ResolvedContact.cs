namespace CYTEREN.Domain.Models.Uci.AddressBook;

/// <summary>
/// A contact found in the address book or in Outlook. Name is first and last name, or the
/// company when both are empty.
/// </summary>
public class ResolvedContact
{
    public string? Id { get; set; }
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string Company { get; set; } = string.Empty;
    public List<string> EMailAddresses { get; set; } = new();
    public List<UciPhoneNumber> PhoneNumbers { get; set; } = new();
    public List<UciPhoneNumber> FaxNumbers { get; set; } = new();
    public bool IsOutlookContact { get; set; }

    public string Name
    {
        get
        {
            var name = $"{FirstName} {LastName}".Trim();
            return string.IsNullOrEmpty(name) ? Company ?? string.Empty : name;
        }
    }
}
