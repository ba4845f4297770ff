using DynamicData;
using CYTEREN.Domain.Models.Various;

namespace CYTEREN.Domain.Services.Various.Interfaces;

/// <summary>
/// The faxes waiting on this computer to be sent (the outbox). They are handed out one after the
/// other to be sent; a fax leaves the queue once the server has sent it or given up on it, or when
/// it is deleted.
/// </summary>
public interface IFaxQueueService
{
    /// <summary>
    /// The queued fax that is to be sent next; null once the queue is empty. Replays the last one.
    /// </summary>
    IObservable<QueuedFax?> NextQueuedFaxToSendChanged { get; }

    IObservable<IChangeSet<QueuedFax>> Connect();

    /// <summary>
    /// Queues each document as one fax to the number; an empty number is asked for when sending.
    /// </summary>
    void Enqueue(string faxNumber, IEnumerable<string> pdfFiles, bool deletePdfAfterSent);

    /// <summary>
    /// Queues the document printed to the fax printer; the text file holds the fax number, if any.
    /// </summary>
    void Enqueue(string textFile, string pdfFile, bool deletePdfAfterSent);

    /// <summary>
    /// Queues the document as one fax to each number of the input file (one number per line, the
    /// first field of a line separated by semicolon, comma or tab); up to the given count of them
    /// are sent at the same time.
    /// </summary>
    void Enqueue(string serialFaxInputFile, string serialFaxOutputFile, bool deletePdfFilesAfterSent,
        int countOfConcurrentSerialFaxes);

    void DeleteQueuedFax(string id);
}
