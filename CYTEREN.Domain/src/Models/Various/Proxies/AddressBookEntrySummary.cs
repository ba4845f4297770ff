namespace CYTEREN.Domain.Models.Various.Proxies;

/// <summary>
/// One row of the address book list: the entry's id, names, first phone number and first e-mail
/// address.
/// </summary>
public class AddressBookEntrySummary
{
    public string? Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string CompanyName { get; set; } = string.Empty;
    public string PhoneNumber { get; set; } = string.Empty;
    public string EMailAddress { get; set; } = string.Empty;
}
