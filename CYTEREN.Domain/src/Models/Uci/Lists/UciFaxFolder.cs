namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// Folder of a fax. FaxNew, FaxOld, FaxPrivate and FaxSent are the server's folders (FaxSpam
/// sorts with FaxNew); New up to Sent form one range, the faxes received and sent. Deleted is the
/// recycle bin, which the server files as private. Failed, Outbox and Queue hold faxes of this
/// client that the server has not taken. The other names are names of the same folders.
/// </summary>
public enum UciFaxFolder
{
    FaxNew,
    FaxSpam,
    FaxOld,
    FaxPrivate,
    FaxSent,
    Deleted,
    Failed,
    Outbox,
    Queue,

    New = FaxNew,
    Inbox = FaxNew,
    INBOX = FaxNew,
    Incoming = FaxNew,
    InvalidFax = FaxOld,
    Archive = FaxPrivate,
    Sent = FaxSent,
    Recyclebin = Deleted,
    PRIVATE = Deleted,
    PRIVATEARCHIVE = Outbox,
    SCHEDULED = Queue
}
