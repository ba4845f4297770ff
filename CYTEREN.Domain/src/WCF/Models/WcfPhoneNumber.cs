using CYTEREN.Domain.Models.Phone;

namespace CYTEREN.Domain.WCF.Models;

/// <summary>
/// A phone or fax number of a contact that the Outlook add-in found.
/// </summary>
public class WcfPhoneNumber
{
    public string Number { get; set; }

    public UciPhoneNumberType NumberType { get; set; }
}
