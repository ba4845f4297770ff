using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace CYTEREN.Domain.Models.Uci.IQueue;

/// <summary>
/// An agent of a queue with the queue call it is busy with, if any. UciQueueCallChanged gives the
/// call at once and then each time it changes; null when the agent has none.
/// </summary>
public class UciQueueAgent
{
    private readonly BehaviorSubject<UciQueueCall?> _uciQueueCall;

    public UciQueueAgentState UciQueueAgentState { get; }

    public int AccountId => UciQueueAgentState.AccountId;

    public string Name => UciQueueAgentState.Name;

    public UciQueueCall? UciQueueCall => _uciQueueCall.Value;

    public IObservable<UciQueueCall?> UciQueueCallChanged => _uciQueueCall.AsObservable();

    public UciQueueAgent(UciQueueAgentState uciQueueAgentState, UciQueueCall? uciQueueCall)
    {
        UciQueueAgentState = uciQueueAgentState;
        _uciQueueCall = new BehaviorSubject<UciQueueCall?>(uciQueueCall);
    }

    public void UpdateCall(UciQueueCall? uciQueueCall)
    {
        if (_uciQueueCall.Value != uciQueueCall)
        {
            _uciQueueCall.OnNext(uciQueueCall);
        }
    }
}
