using DynamicData;
using CYTEREN.Domain.Models.Uci.IQueue;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The queues (iQueue) of the user: their settings, statistics, agents and waiting calls, kept up
/// to date from the server. Queues are named by their account id.
/// </summary>
public interface IUciQueueService
{
    /// <summary>
    /// The queues read at the last login.
    /// </summary>
    List<UciQueueSetting> GetUciQueueSettings();

    /// <summary>
    /// The statistics of the queue; the object is updated in place as the server reports changes.
    /// </summary>
    UciQueueStatistics GetUciQueueStatistics(int queueAccountId);

    IObservable<IChangeSet<UciQueueAgent>> ConnectAgents(int queueAccountId);

    IObservable<IChangeSet<UciQueueCall>> ConnectCalls(int queueAccountId);

    /// <summary>
    /// Takes the waiting call onto the given phone; an empty phone id leaves the choice of phone to
    /// the server.
    /// </summary>
    Task GrabQueueCallAsync(int queueAccountId, string phoneId, string callId);
}
