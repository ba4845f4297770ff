namespace CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

/// <summary>
/// The period a list shows, always up to the end of today. LastWeek and Week are other names of
/// LastSeven, Last_30_Days of LastMonth.
/// </summary>
public enum TimeFilter
{
    Today,
    LastSeven,
    LastMonth,

    LastWeek = LastSeven,
    Week = LastSeven,
    Last_30_Days = LastMonth
}
