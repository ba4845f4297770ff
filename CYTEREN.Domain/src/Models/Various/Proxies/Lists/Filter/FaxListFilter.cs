using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

/// <summary>
/// Fax list filter. Incoming asks for the new faxes (the list adds the old ones), Outgoing for the
/// sent ones, and Queue selects the faxes of this client that wait to be sent (Outbox).
/// </summary>
public class FaxListFilter : ListFilter
{
    public FaxListFilter(FaxFolder? faxFolder, TimeFilter? timeFilter, GroupFilter? groupFilter, bool isAscending)
        : base(timeFilter, groupFilter, isAscending)
    {
        FaxFolder = faxFolder ?? FaxFolder.Incoming;
        Folder = FaxFolder switch
        {
            FaxFolder.Outgoing or FaxFolder.Sent => UciFaxFolder.FaxSent,
            FaxFolder.Private => UciFaxFolder.FaxPrivate,
            FaxFolder.Queue => UciFaxFolder.Outbox,
            _ => UciFaxFolder.FaxNew
        };
    }

    public FaxFolder FaxFolder { get; }
    public UciFaxFolder Folder { get; }
    public UciFaxListEntryProperties SortBy { get; } = UciFaxListEntryProperties.FaxReceptionTime;
}
