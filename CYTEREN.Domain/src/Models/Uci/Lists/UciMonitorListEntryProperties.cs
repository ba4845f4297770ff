namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// Field a monitor list (recorded calls) is sorted by.
/// </summary>
public enum UciMonitorListEntryProperties
{
    MonitorId,
    MonitorCallerCallerId,
    MonitorCalledCallerId,
    MonitorCallbackNumber,
    MonitorFile,
    MonitorTimeStart,
    MonitorTimeEnd,
    MonitorDuration
}
