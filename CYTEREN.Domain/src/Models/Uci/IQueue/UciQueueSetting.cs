using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Uci.IQueue;

/// <summary>
/// A queue (iQueue) of the user: its setting id, the account id it is reached and named by, its
/// size and the longest time a caller waits.
/// </summary>
public class UciQueueSetting
{
    public int Id { get; }
    public int AccountId { get; }
    public string Name { get; }
    public int Size { get; }

    public UciQueueSetting(QueueSetting queueSetting)
    {
        Id = queueSetting.getId();
        AccountId = queueSetting.getAccountId();
        Name = queueSetting.getName() ?? string.Empty;
        Size = queueSetting.getSize();
    }
}
