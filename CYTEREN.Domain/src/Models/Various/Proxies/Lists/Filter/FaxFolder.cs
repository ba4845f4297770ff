namespace CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

/// <summary>
/// The faxes a fax list shows: received, outgoing, sent, private ones, or the faxes of this client
/// still waiting to be sent (Queue). The upper-case names, Inbox and Outbox are other names of
/// these.
/// </summary>
public enum FaxFolder
{
    Incoming,
    Outgoing,
    Sent,
    Private,
    Queue,

    INCOMING = Incoming,
    Inbox = Incoming,
    OUTGOING = Outgoing,
    Outbox = Outgoing,
    OUTTRAY = Sent,
    PRIVATE = Private,
    QUEUE = Queue
}
