using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

/// <summary>
/// Filter of the monitor list (recorded calls): the period, group and order of a voice list
/// filter, sorted by the start of the recording.
/// </summary>
public class MonitorListFilter : ListFilter
{
    public MonitorListFilter(VoicemailListFilter voicemailListFilter)
        : base(voicemailListFilter.TimeFilter, voicemailListFilter.GroupFilter, voicemailListFilter.IsAscending)
    {
        RequestCount = voicemailListFilter.RequestCount;
    }

    public UciMonitorListEntryProperties SortBy { get; } = UciMonitorListEntryProperties.MonitorTimeStart;
}
