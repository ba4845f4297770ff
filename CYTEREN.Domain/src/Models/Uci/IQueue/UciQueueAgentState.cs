using System.Reactive.Linq;
using System.Reactive.Subjects;
using CYTEREN.Domain.Models.Uci.UserState;
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Uci.IQueue;

/// <summary>
/// Whether an agent is logged in to a queue, and the agent's user state. IsLoggedInChanged gives the
/// logged in state at once and then each time it changes.
/// </summary>
public class UciQueueAgentState
{
    private readonly BehaviorSubject<bool> _isLoggedIn;

    public int AccountId { get; }
    public int QueueAccountId { get; }
    public string Name { get; private set; }
    public UciUserState UciUserState { get; }

    public bool IsLoggedIn => _isLoggedIn.Value;

    public IObservable<bool> IsLoggedInChanged => _isLoggedIn.DistinctUntilChanged();

    public UciQueueAgentState(QueueAgentState queueAgentState)
    {
        AccountId = queueAgentState.getAccountId();
        QueueAccountId = queueAgentState.getQueueAccountId();
        Name = queueAgentState.getName() ?? string.Empty;
        UciUserState = new UciUserState(queueAgentState);
        _isLoggedIn = new BehaviorSubject<bool>(queueAgentState.isLoggedIn());
    }

    public void Update(QueueAgentState queueAgentState)
    {
        Name = queueAgentState.getName() ?? string.Empty;
        UciUserState.Update(queueAgentState);
        _isLoggedIn.OnNext(queueAgentState.isLoggedIn());
    }
}
