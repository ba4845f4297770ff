using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text.RegularExpressions;
using DynamicData;
using DynamicData.Binding;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;

namespace CYTEREN.Domain.Services.Various;

/// <summary>
/// The fax outbox of this computer. The first queued fax that is not being sent is handed out as
/// the next one to send, as soon as fewer faxes are being sent than it allows at the same time
/// (one, or the count of a serial fax). A fax is being sent once it has the server's fax id. The
/// server's fax states decide what follows: a sent fax leaves the queue (its document is deleted
/// when asked for and no other queued fax uses it); a fax that failed is handed out again until it
/// has failed MaxRetryCount times, then it leaves the queue.
/// </summary>
public class FaxQueueService : IFaxQueueService, IDisposable
{
    private const int MaxRetryCount = 3;

    private static readonly Regex DialStringRegex = new(@"^\+?[0-9 ()/\-]*[0-9][0-9 ()/\-]*$");

    private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
    private readonly ISourceList<QueuedFax> _queuedFaxes = new SourceList<QueuedFax>();
    private readonly BehaviorSubject<QueuedFax?> _nextQueuedFaxToSendChanged = new(null);
    private readonly IDisposable _uciFaxIdSubscribe;
    private readonly IDisposable? _sendingFaxSubscribe;
    private readonly Dictionary<string, UciFax> _uciFaxesById = new();
    private readonly object _lock = new();
    private QueuedFax? _nextQueuedFax;

    public IObservable<QueuedFax?> NextQueuedFaxToSendChanged => _nextQueuedFaxToSendChanged.AsObservable();

    public FaxQueueService(IUciFaxService? uciFaxService = null)
    {
        uciFaxService ??= Locator.Current.GetService<IUciFaxService>();

        _uciFaxIdSubscribe = _queuedFaxes.Connect()
                                         .WhenPropertyChanged(queuedFax => queuedFax.UciFaxId, false)
                                         .Subscribe(change => OnUciFaxIdChanged(change.Sender));
        _sendingFaxSubscribe = uciFaxService?.SendingFaxChanged.Subscribe(OnSendingFaxChanged);
    }

    public IObservable<IChangeSet<QueuedFax>> Connect() => _queuedFaxes.Connect();

    public void Enqueue(string faxNumber, IEnumerable<string> pdfFiles, bool deletePdfAfterSent)
    {
        Add(pdfFiles.Select(pdfFile => new QueuedFax
        {
            FaxNumber = faxNumber ?? string.Empty,
            FilePath = pdfFile,
            DeletePdfAfterSent = deletePdfAfterSent
        }));
    }

    public void Enqueue(string textFile, string pdfFile, bool deletePdfAfterSent)
    {
        Add(new[]
        {
            new QueuedFax
            {
                FaxNumber = ReadFaxNumber(textFile),
                FilePath = pdfFile,
                DeletePdfAfterSent = deletePdfAfterSent
            }
        });
    }

    public void Enqueue(string serialFaxInputFile, string serialFaxOutputFile, bool deletePdfFilesAfterSent,
        int countOfConcurrentSerialFaxes)
    {
        List<string> faxNumbers;
        try
        {
            faxNumbers = File.ReadAllLines(serialFaxInputFile)
                             .Select(line => line.Split(';', ',', '\t')[0].Trim().Trim('"'))
                             .Where(faxNumber => DialStringRegex.IsMatch(faxNumber))
                             .ToList();
        }
        catch (Exception e)
        {
            _logger.Error(e);
            return;
        }

        Add(faxNumbers.Select(faxNumber => new QueuedFax
        {
            FaxNumber = faxNumber,
            FilePath = serialFaxOutputFile,
            DeletePdfAfterSent = deletePdfFilesAfterSent,
            MaxConcurrentSends = Math.Max(1, countOfConcurrentSerialFaxes)
        }));
    }

    public void DeleteQueuedFax(string id)
    {
        lock (_lock)
        {
            var queuedFax = _queuedFaxes.Items.FirstOrDefault(fax => fax.Id == id);
            if (queuedFax == null)
            {
                return;
            }

            _logger.Info($"Delete queued fax {id}");
            _queuedFaxes.Remove(queuedFax);
        }

        UpdateNextQueuedFax();
    }

    private void Add(IEnumerable<QueuedFax> queuedFaxes)
    {
        var faxes = queuedFaxes.ToList();
        faxes.ForEach(fax => _logger.Info($"Queue fax {fax.Id} to '{fax.FaxNumber}': {fax.FilePath}"));
        lock (_lock)
        {
            _queuedFaxes.AddRange(faxes);
        }

        UpdateNextQueuedFax();
    }

    /// <summary>
    /// The fax number is the text file's whole content when that is a dial string; otherwise none.
    /// </summary>
    private string ReadFaxNumber(string textFile)
    {
        try
        {
            var text = File.ReadAllText(textFile).Trim();
            return DialStringRegex.IsMatch(text) ? text : string.Empty;
        }
        catch (Exception e)
        {
            _logger.Error(e);
            return string.Empty;
        }
    }

    private void OnSendingFaxChanged(UciFax uciFax)
    {
        lock (_lock)
        {
            _uciFaxesById[uciFax.Id] = uciFax;
            var queuedFax = _queuedFaxes.Items.FirstOrDefault(fax => fax.UciFaxId == uciFax.Id);
            if (queuedFax != null)
            {
                HandleFaxState(queuedFax, uciFax);
            }
        }

        UpdateNextQueuedFax();
    }

    /// <summary>
    /// The server may report the fax's state before its id reaches the queued fax, so a known state
    /// is handled at once.
    /// </summary>
    private void OnUciFaxIdChanged(QueuedFax queuedFax)
    {
        lock (_lock)
        {
            if (!string.IsNullOrEmpty(queuedFax.UciFaxId) && _uciFaxesById.TryGetValue(queuedFax.UciFaxId, out var uciFax))
            {
                HandleFaxState(queuedFax, uciFax);
            }
        }

        UpdateNextQueuedFax();
    }

    /// <summary>
    /// Caller must hold _lock.
    /// </summary>
    private void HandleFaxState(QueuedFax queuedFax, UciFax uciFax)
    {
        queuedFax.UciFaxState = uciFax.State;
        switch (uciFax.State)
        {
            case UciFaxState.Sent:
                _logger.Info($"Queued fax {queuedFax.Id} sent");
                Remove(queuedFax, queuedFax.DeletePdfAfterSent);
                break;
            case UciFaxState.NoFile:
                _logger.Warn($"Queued fax {queuedFax.Id}: {uciFax.State}");
                Remove(queuedFax, false);
                break;
            case UciFaxState.NoAnswer or UciFaxState.Busy or UciFaxState.NoFax or UciFaxState.Failed:
                queuedFax.RetryCount++;
                queuedFax.LastChange = DateTime.Now;
                _logger.Warn($"Queued fax {queuedFax.Id}: {uciFax.State}, attempt {queuedFax.RetryCount}");
                if (queuedFax.RetryCount >= MaxRetryCount)
                {
                    Remove(queuedFax, false);
                }
                else
                {
                    queuedFax.UciFaxState = UciFaxState.Ready;
                    queuedFax.UciFaxId = null;
                }

                break;
        }
    }

    /// <summary>
    /// Caller must hold _lock.
    /// </summary>
    private void Remove(QueuedFax queuedFax, bool deleteFile)
    {
        _queuedFaxes.Remove(queuedFax);
        if (!deleteFile || _queuedFaxes.Items.Any(fax => fax.FilePath == queuedFax.FilePath))
        {
            return;
        }

        try
        {
            File.Delete(queuedFax.FilePath);
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }

    private void UpdateNextQueuedFax()
    {
        QueuedFax? next;
        lock (_lock)
        {
            var queuedFaxes = _queuedFaxes.Items.ToList();

            // A fax handed out stays the next one until sending it starts or it leaves the queue.
            if (_nextQueuedFax != null && (!string.IsNullOrEmpty(_nextQueuedFax.UciFaxId) || !queuedFaxes.Contains(_nextQueuedFax)))
            {
                _nextQueuedFax = null;
            }

            var sendingCount = queuedFaxes.Count(fax => !string.IsNullOrEmpty(fax.UciFaxId));
            var candidate = queuedFaxes.FirstOrDefault(fax => string.IsNullOrEmpty(fax.UciFaxId));
            next = candidate != null && sendingCount < candidate.MaxConcurrentSends ? candidate : null;

            // Null is handed out once the queue is empty.
            if (next == null ? queuedFaxes.Count > 0 || _nextQueuedFaxToSendChanged.Value == null : next == _nextQueuedFax)
            {
                return;
            }

            _nextQueuedFax = next;
        }

        _nextQueuedFaxToSendChanged.OnNext(next);
    }

    public void Dispose()
    {
        _uciFaxIdSubscribe.Dispose();
        _sendingFaxSubscribe?.Dispose();
        _queuedFaxes.Dispose();
        _nextQueuedFaxToSendChanged.Dispose();
    }
}
