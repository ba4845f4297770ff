namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// Field a fax list is sorted by.
/// </summary>
public enum UciFaxListEntryProperties
{
    FaxId,
    FaxCalledNumber,
    FaxCallerNumber,
    FaxCallDescription,
    FaxFolder,
    FaxReceptionTime,
    FaxPartial,
    FaxGroupId,
    FaxCallerJabberId
}
