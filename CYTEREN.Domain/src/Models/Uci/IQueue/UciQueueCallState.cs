namespace CYTEREN.Domain.Models.Uci.IQueue;

/// <summary>
/// State of a call in a queue, in the order of the server's states: a call waits, is offered to
/// agents (ringing), is connected with one and finally leaves the queue.
/// </summary>
public enum UciQueueCallState
{
    Waiting,
    Ringing,
    Connected,
    Exited
}
