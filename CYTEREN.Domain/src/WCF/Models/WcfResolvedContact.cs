namespace CYTEREN.Domain.WCF.Models;

/// <summary>
/// A contact that the Outlook add-in found.
/// </summary>
public class WcfResolvedContact
{
    public string FirstName { get; set; }

    public string LastName { get; set; }

    public string Company { get; set; }

    public List<string> EMailAddresses { get; set; }

    public List<WcfPhoneNumber> PhoneNumbers { get; set; }

    public List<WcfPhoneNumber> FaxNumbers { get; set; }
}
