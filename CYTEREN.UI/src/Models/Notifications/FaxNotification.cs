/*
 * A read-only fax notification. The title and timestamp come from the fax list entry; the file
 * path is passed in separately.
 */
using System;
using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.UI.Models.Notifications;

public class FaxNotification:INotification
{
    public string Title { get; }
    public string FaxFilePath { get; }
    public DateTime Timestamp { get; }
        
    public FaxNotification(UciFaxListEntry uciFaxListEntry, string faxFaxFilePath)
    {
        Title = uciFaxListEntry.Name;
        FaxFilePath = faxFaxFilePath;
        Timestamp = uciFaxListEntry.Timestamp;
    }
}
