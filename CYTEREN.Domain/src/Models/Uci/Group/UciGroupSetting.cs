using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Uci.Group;

/// <summary>
/// A group (hunt group or queue) the user belongs to, and whether the user is logged on to it.
/// </summary>
public class UciGroupSetting
{
    public GroupSetting GroupSetting { get; }
    public string GroupId { get; }
    public string Name { get; }
    public bool IsLoggedOn { get; }

    public UciGroupSetting(GroupSetting groupSetting)
    {
        GroupSetting = groupSetting;
        GroupId = groupSetting.getId() ?? string.Empty;
        Name = groupSetting.getName() ?? string.Empty;
        IsLoggedOn = groupSetting.isLoggedOn();
    }
}
