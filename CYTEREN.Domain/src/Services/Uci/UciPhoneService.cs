/*
 * Mirrors the user's phone ids into an observable DynamicData list and the primary phone into a
 * subject that holds the latest id. It also sends settings to the server, such as the primary
 * phone, the display number and call waiting. A load reads both ids and publishes them; it runs at
 * construction and at login, and the phone-change notice replaces the list through the queue. At
 * login the soft phone registration is queued after the load, and its SIP user is kept for
 * OwnSoftPhoneId. A logout forgets the SIP user and publishes an empty list and an empty primary
 * id. The setters only send requests and publish nothing themselves.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Phone;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using List = java.util.List;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// The user's phones and the primary phone, read at each login and followed through the server's
/// phone events; a logout empties them. With the soft phone enabled for the login, the soft phone
/// is registered at the server at each login and its SIP account is handed on as
/// UciSoftPhoneConfigurationEvent.
/// </summary>
public class UciPhoneService : UciService<UciPhoneEvents, UciPhoneRequests>, IUciPhoneService, UciPhoneEvents
{
    private readonly ISourceList<string> _phoneIds = new SourceList<string>();
    /// <summary>
    /// Starts with an empty string, so every subscriber gets a value at once; empty means no
    /// primary phone is known.
    /// </summary>
    private readonly BehaviorSubject<string> _primaryPhoneChanged = new(string.Empty);
    private readonly object _lock = new();
    /// <summary>
    /// Empty until a registration answer arrives, and empty again after a logout.
    /// </summary>
    private string _softPhoneSipUserId = string.Empty;

    /// <summary>
    /// The phone of the user's list that carries the soft phone's SIP user, as "SIP/user" or the
    /// plain user; the plain SIP user while the list does not hold it yet.
    /// </summary>
    public string OwnSoftPhoneId
    {
        get
        {
            var sipUserId = _softPhoneSipUserId;
            if (string.IsNullOrEmpty(sipUserId))
            {
                return string.Empty;
            }

            lock (_lock)
            {
                // For example, SIP user 4711 with ids [SIP/4711, 1234] gives SIP/4711, while ids
                // [1234] give 4711. The first match in list order wins.
                return _phoneIds.Items.FirstOrDefault(phoneId => phoneId == sipUserId || phoneId.EndsWith("/" + sipUserId))
                       ?? sipUserId;
            }
        }
    }

    public IObservable<string> PrimaryPhoneChanged => _primaryPhoneChanged.AsObservable();

    public UciPhoneService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null, string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
        BeginQueueing();
        Enqueue(LoadPhonesAsync);
    }

    public IObservable<IChangeSet<string>> ConnectPhoneIds() => _phoneIds.Connect();

    public async Task SetPrimaryPhoneIdAsync(string phoneId)
    {
        await Task.Run(() =>
        {
            try
            {
                Logger.Trace($"Set primary phone: {phoneId}");
                Requests?.setPrimaryPhoneId(phoneId);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    public async Task<string> GetDisplayNumberIdAsync()
    {
        return await Task.Run(() =>
        {
            try
            {
                // No Requests or a null answer gives an empty string.
                return Requests?.getDisplayNumberId() ?? string.Empty;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return string.Empty;
            }
        });
    }

    public async Task SetDisplayNumberIdAsync(string displayNumberId)
    {
        await Task.Run(() =>
        {
            try
            {
                Logger.Trace($"Set display number: {displayNumberId}");
                Requests?.setDisplayNumberId(displayNumberId);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    public async Task<List<PhoneNumberInfo>> GetAvailableDisplayNumbersAsync()
    {
        return await Task.Run(() =>
        {
            var result = new List<PhoneNumberInfo>();
            try
            {
                var displayNumbers = Requests?.getAvailableDisplayNumbers();
                for (var i = 0; i < (displayNumbers?.size() ?? 0); i++)
                {
                    // Entries of another type are skipped.
                    if (displayNumbers!.get(i) is PhoneNumber phoneNumber)
                    {
                        result.Add(new PhoneNumberInfo(phoneNumber));
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            return result;
        });
    }

    public async Task SetCallWaitingIndicationAsync(bool enabled)
    {
        await Task.Run(() =>
        {
            try
            {
                Logger.Trace($"Set call waiting indication: {enabled}");
                Requests?.setCallWaitingIndication(enabled);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    #region UciPhoneEvents

    public void newSoftPhoneRegisteredEvent(SoftPhoneRegistrationInfo registrationInfo)
    {
        // The id kept for OwnSoftPhoneId comes from RegisterSoftPhoneAsync, not from here.
        Logger.Debug($"Soft phone registered: {registrationInfo?.getSipUserId()}");
    }

    public void phonesChangedEvent(List phoneIds)
    {
        // The list is converted on the event's thread, and the queued step only publishes the C#
        // copies.
        var ids = ConvertPhoneIds(phoneIds);
        Enqueue(() =>
        {
            PublishPhoneIds(ids);
            return Task.CompletedTask;
        });
    }

    public void primaryPhoneChangedEvent(string phoneId)
    {
        Logger.Debug($"Primary phone: {phoneId}");
        // Pushed at once rather than queued; a null id becomes empty.
        _primaryPhoneChanged.OnNext(phoneId ?? string.Empty);
    }

    #endregion

    protected override void OnConnect()
    {
        base.OnConnect();
        Enqueue(LoadPhonesAsync);
        // Registration is queued after the phone load.
        Enqueue(RegisterSoftPhoneAsync);
    }

    protected override void OnDisconnect()
    {
        base.OnDisconnect();
        Enqueue(() =>
        {
            // With the SIP user cleared, OwnSoftPhoneId returns empty.
            _softPhoneSipUserId = string.Empty;
            PublishPhoneIds(new List<string>());
            _primaryPhoneChanged.OnNext(string.Empty);
            return Task.CompletedTask;
        });
    }

    private async Task LoadPhonesAsync()
    {
        if (Requests is not { } requests)
        {
            return;
        }

        try
        {
            // Both reads finish before either value is published, so a failing second read
            // publishes neither.
            var phoneIds = await Task.Run(requests.getPhoneIds);
            var primaryPhoneId = await Task.Run(requests.getPrimaryPhoneId);
            PublishPhoneIds(ConvertPhoneIds(phoneIds));
            _primaryPhoneChanged.OnNext(primaryPhoneId ?? string.Empty);
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Registers this computer's soft phone; the server answers with the SIP account the soft phone
    /// registers with.
    /// </summary>
    private async Task RegisterSoftPhoneAsync()
    {
        // Skipped unless the connection service reports the soft phone as enabled and Requests are
        // available.
        if (UciConnectionService?.SoftPhoneEnabled != true || Requests is not { } requests)
        {
            return;
        }

        try
        {
            // The machine name is the only setting sent.
            var softPhoneConfig = await Task.Run(() => requests.registerSipPhone(new SoftPhoneSetting(Environment.MachineName)));
            // A null answer leaves the SIP user as it was and raises no event.
            if (softPhoneConfig == null)
            {
                Logger.Warn("No soft phone configuration");
                return;
            }

            var configuration = new UciSoftPhoneConfiguration(softPhoneConfig);
            // The SIP user is stored before the event is queued.
            _softPhoneSipUserId = configuration.SipUserId;
            Logger.Info($"Soft phone SIP user: {configuration.SipUserId}, realm: {configuration.Realm}:{configuration.SipPort}");
            EventService?.Enqueue(new UciSoftPhoneConfigurationEvent(configuration));
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    private void PublishPhoneIds(List<string> phoneIds)
    {
        lock (_lock)
        {
            _phoneIds.Edit(list =>
            {
                list.Clear();
                list.AddRange(phoneIds);
            });
        }
    }

    private static List<string> ConvertPhoneIds(List? phoneIds)
    {
        var result = new List<string>();
        for (var i = 0; i < (phoneIds?.size() ?? 0); i++)
        {
            // Non-string, null and empty entries are dropped; for example, [SIP/1, "", 2] gives
            // [SIP/1, 2].
            if (phoneIds!.get(i) is string phoneId && !string.IsNullOrEmpty(phoneId))
            {
                result.Add(phoneId);
            }
        }

        return result;
    }

    public override void Dispose()
    {
        _phoneIds.Dispose();
        base.Dispose();
    }
}
