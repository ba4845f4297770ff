namespace CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

/// <summary>
/// The group a list is restricted to: all entries (empty id), the user's own entries outside any
/// group (id NON_GROUP), one group, or one voice mailbox (IsMailbox). Two filters are equal when
/// they select the same entries. Saved with a workspace's list filters, so XmlSerializer needs the
/// parameterless constructor and the setters.
/// </summary>
public class GroupFilter
{
    public const string NonGroupId = "NON_GROUP";

    public static GroupFilter All { get; } = new(string.Empty, "All", false);

    public static GroupFilter Own { get; } = new(NonGroupId, "Own", false);

    public string GroupId { get; set; }
    public string GroupName { get; set; }
    public bool IsMailbox { get; set; }

    public GroupFilter() : this(null, null, false)
    {
    }

    public GroupFilter(string? groupId, string? groupName, bool isMailbox)
    {
        GroupId = groupId ?? string.Empty;
        GroupName = groupName ?? string.Empty;
        IsMailbox = isMailbox;
    }

    /// <summary>
    /// The filters every list offers before the groups: All and Own.
    /// </summary>
    public static List<GroupFilter> GetDefault() => new() { All, Own };

    public override bool Equals(object? obj) => obj is GroupFilter other && other.GroupId == GroupId && other.IsMailbox == IsMailbox;

    public override int GetHashCode() => HashCode.Combine(GroupId, IsMailbox);

    public override string ToString() => GroupName;
}
