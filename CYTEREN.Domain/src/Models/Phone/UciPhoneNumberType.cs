namespace CYTEREN.Domain.Models.Phone;

/// <summary>
/// Kind of a phone number of a contact or user.
/// </summary>
public enum UciPhoneNumberType
{
    Unknown,
    Business,
    Mobile,
    Private,
    Fax,
    Internal
}
