using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

/// <summary>
/// What a server-backed list loads: the period (StartDate up to EndDate, the end of today), the
/// group, the sort order and the page size. Newest first unless ascending.
/// </summary>
public abstract class ListFilter
{
    public const int DefaultRequestCount = 50;

    protected ListFilter(TimeFilter? timeFilter, GroupFilter? groupFilter, bool isAscending)
    {
        TimeFilter = timeFilter ?? TimeFilter.LastSeven;
        GroupFilter = groupFilter ?? GroupFilter.All;
        IsAscending = isAscending;
        EndDate = DateTime.Today.AddDays(1);
        StartDate = TimeFilter switch
        {
            TimeFilter.Today => DateTime.Today,
            TimeFilter.LastMonth => DateTime.Today.AddDays(-30),
            _ => DateTime.Today.AddDays(-7)
        };
    }

    public TimeFilter TimeFilter { get; }
    public GroupFilter GroupFilter { get; }
    public bool IsAscending { get; }
    public DateTime StartDate { get; }
    public DateTime EndDate { get; }
    public string GroupId => GroupFilter.GroupId;
    public UciOrderDirection OrderDirection => IsAscending ? UciOrderDirection.OrderAscending : UciOrderDirection.OrderDescending;
    public int RequestCount { get; set; } = DefaultRequestCount;
}
