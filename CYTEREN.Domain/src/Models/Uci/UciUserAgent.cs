using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.IQueue;

namespace CYTEREN.Domain.Models.Uci;

/// <summary>
/// A user who is an agent of a queue: the account data with the agent's state in the queue.
/// </summary>
public class UciUserAgent : UciUser
{
    public UciQueueAgent UciQueueAgent { get; }

    public UciUserAgent(UciQueueAgent uciQueueAgent, UciUserData uciUserData)
        : base(uciUserData, uciQueueAgent.UciQueueAgentState.UciUserState)
    {
        UciQueueAgent = uciQueueAgent;
    }
}
