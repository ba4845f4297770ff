using System.Reactive.Linq;
using System.Reactive.Subjects;
using CYTEREN.Domain.Utils;
using Integer = java.lang.Integer;
using JavaUciQueueCall = de.cyteren.integration.uci.java.v30.types.UciQueueCall;

namespace CYTEREN.Domain.Models.Uci.IQueue;

/// <summary>
/// A call in a queue: the caller, when it came in and was connected, its state and the agents it
/// is offered to or connected with. The object is updated in place from the server's call;
/// UciQueueCallStateChanged gives the state at once and then each time it changes.
/// </summary>
public class UciQueueCall
{
    private readonly BehaviorSubject<UciQueueCallState> _state;

    public string CallId { get; private set; }
    public int QueueAccountId { get; }
    public string Name { get; private set; } = string.Empty;
    public string Number { get; private set; } = string.Empty;
    public DateTime IncomingTime { get; private set; }
    public DateTime? ConnectedTime { get; private set; }
    public int Position { get; private set; }
    public List<int> AgentAccountIds { get; private set; } = new();

    public UciQueueCallState UciQueueCallState => _state.Value;

    public IObservable<UciQueueCallState> UciQueueCallStateChanged => _state.DistinctUntilChanged();

    public UciQueueCall(JavaUciQueueCall queueCall)
    {
        CallId = queueCall.getCallId() ?? string.Empty;
        QueueAccountId = queueCall.getQueueAccountId()?.intValue() ?? 0;
        _state = new BehaviorSubject<UciQueueCallState>(ConvertState(queueCall));
        Update(queueCall);
    }

    public void Update(JavaUciQueueCall queueCall)
    {
        Name = queueCall.getCallerName() ?? string.Empty;
        Number = queueCall.getCallerNumber() ?? string.Empty;
        IncomingTime = queueCall.getIncommingTime().ConvertUciTimestamp();
        ConnectedTime = queueCall.getConnectedTime() is { } connectedTime ? connectedTime.ConvertUciTimestamp() : null;
        Position = queueCall.getPosition();
        var agents = queueCall.getAgents();
        var agentAccountIds = new List<int>();
        for (var i = 0; i < (agents?.size() ?? 0); i++)
        {
            if (agents!.get(i) is Integer agentAccountId)
            {
                agentAccountIds.Add(agentAccountId.intValue());
            }
        }

        AgentAccountIds = agentAccountIds;
        _state.OnNext(ConvertState(queueCall));
    }

    /// <summary>
    /// The server gave the call a new id.
    /// </summary>
    public void UpdateCallId(string callId)
    {
        CallId = callId;
    }

    /// <summary>
    /// A missing state counts as waiting.
    /// </summary>
    private static UciQueueCallState ConvertState(JavaUciQueueCall queueCall)
    {
        return (UciQueueCallState)(queueCall.getState()?.ordinal() ?? 0);
    }
}
