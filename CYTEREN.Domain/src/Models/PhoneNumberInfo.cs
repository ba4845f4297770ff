using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models;

/// <summary>
/// A number of the user or of one of the user's groups that can be shown to called parties;
/// IsSelected marks the one chosen.
/// </summary>
public class PhoneNumberInfo
{
    public string NumberId { get; }
    public string Number { get; }
    public string GroupId { get; }
    public bool IsSelected { get; set; }

    public PhoneNumberInfo(PhoneNumber phoneNumber)
    {
        NumberId = phoneNumber.getId() ?? string.Empty;
        Number = phoneNumber.getNumber() ?? string.Empty;
        GroupId = phoneNumber.getGroupId() ?? string.Empty;
    }
}
