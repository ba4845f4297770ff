using System.Collections.Concurrent;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// Sends faxes over the server's fax service. The faxes sent in this session are kept by id and
/// updated in place from the server's fax state events; a logout forgets them.
/// </summary>
public class UciFaxService : UciService<UciFaxEvents, UciFaxRequests>, IUciFaxService, UciFaxEvents
{
    private readonly ConcurrentDictionary<string, UciFax> _faxesById = new();
    private readonly Subject<UciFax> _sendingFaxChanged = new();

    public IObservable<UciFax> SendingFaxChanged => _sendingFaxChanged.AsObservable();

    public UciFaxService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null, string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
    }

    public async Task<string> SendFaxAsync(string faxNumber, string filePath)
    {
        return await Task.Run(() =>
        {
            try
            {
                if (Requests is not { } requests)
                {
                    return string.Empty;
                }

                Logger.Info($"Send fax to {faxNumber}: {filePath}");
                var faxId = requests.sendFax(faxNumber, null, null, new java.io.File(filePath)) ?? string.Empty;
                if (!string.IsNullOrEmpty(faxId))
                {
                    Update(requests.getFaxState(faxId));
                }

                return faxId;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return string.Empty;
            }
        });
    }

    public void receiveFaxState(Fax fax)
    {
        Update(fax);
    }

    protected override void OnDisconnect()
    {
        base.OnDisconnect();
        _faxesById.Clear();
    }

    /// <summary>
    /// The fax of the state's id takes the new state, or is added; then it is announced.
    /// </summary>
    private void Update(Fax? fax)
    {
        if (fax?.getId() is not { } faxId)
        {
            return;
        }

        Logger.Debug($"Fax {faxId}: {fax.getState()}, {fax.getSentPages()}/{fax.getTotalPages()} pages");
        var uciFax = _faxesById.GetOrAdd(faxId, _ => new UciFax(fax));
        uciFax.Update(fax);
        _sendingFaxChanged.OnNext(uciFax);
    }

    public override void Dispose()
    {
        _sendingFaxChanged.Dispose();
        base.Dispose();
    }
}
