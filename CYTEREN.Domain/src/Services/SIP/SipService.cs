/*
 * Bridges the static SipEndpoint engine to the app's event queue. The constructor attaches
 * handlers to the engine's static events: incoming calls are stored in _calls under the engine's
 * call id and removed when they disconnect. The UCI-side methods find a call by searching _calls
 * for its UCI call id and then act on its engine id. Headset events carry the engine id directly.
 * One SIP account at a time is kept in _accountId under _accountLock. The engine itself is started
 * and shut down through the static methods, under a lock shared by all instances.
 */
using System.Collections.Concurrent;
using NLog;
using PjSipWrapper;
using SolvaRia.Headsets.Headsets;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Audio;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Phone;
using CYTEREN.Domain.Services.Audio.Interfaces;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.SIP.Interfaces;

namespace CYTEREN.Domain.Services.SIP;

/// <summary>
/// The soft phone over the SIP engine. The soft phone configuration that arrives after the login
/// registers the account; a logout removes it. An incoming call is handed on as
/// SipIncomingCallEvent and rings with the internal or external ringtone as the server's
/// Alert-Info header says, unless the server asks for it to be answered at once; its audio state
/// goes out as AudioStateEvent for the headsets, and the headset buttons answer, reject and hang
/// it up.
/// </summary>
public class SipService : ISipService, IEventReceiver, IDisposable
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    /// <summary>
    /// The header in which the phone server names the UCI call of an INVITE.
    /// </summary>
    public const string UciCallIdHeader = "X-UCI-Call-ID";

    private const string AssertedIdentityHeader = "P-Asserted-Identity";
    private const string AlertInfoHeader = "Alert-Info";
    private const string InternalAlertInfo = "internal";
    private const string CallInfoHeader = "Call-Info";
    /// <summary>
    /// When the Call-Info header contains this text, in any letter case, the incoming call is
    /// answered without ringing.
    /// </summary>
    private const string AutoAnswerCallInfo = "answer-after=0";

    /// <summary>
    /// Static because the engine is one per process; it makes start and shutdown run one at a time.
    /// </summary>
    private static readonly object StackLock = new();

    private readonly IEventService? _eventService;
    private readonly IRingerService? _ringerService;
    /// <summary>
    /// Holds only incoming calls, since OnIncomingCall is the only place that adds to it, so
    /// HasCall and the call actions can only reach incoming calls.
    /// </summary>
    private readonly ConcurrentDictionary<int, SipIncomingCallInfo> _calls = new();
    private readonly object _accountLock = new();
    /// <summary>
    /// Null while no account is registered. Register and Unregister both take _accountLock;
    /// Register's nested call to Unregister re-enters the same lock on the same thread.
    /// </summary>
    private int? _accountId;

    public List<EventTypeFilter> EventTypeFilters { get; } = new()
    {
        EventTypeFilter.ConnectionEvents,
        EventTypeFilter.InternalEvents,
        EventTypeFilter.HardwareEvents
    };

    public List<EventType> EventTypes { get; } = new()
    {
        EventType.UciConnectionStateEvent,
        EventType.UciSoftPhoneConfigurationEvent,
        EventType.HeadsetActionEvent
    };

    /// <summary>
    /// Every instance adds its handlers to the engine's static events; Dispose removes them again.
    /// </summary>
    public SipService(IEventService? eventService = null, IRingerService? ringerService = null)
    {
        _eventService = eventService ?? Locator.Current.GetService<IEventService>();
        _ringerService = ringerService ?? Locator.Current.GetService<IRingerService>();

        SipEndpoint.RegistrationStateChanged += OnRegistrationStateChanged;
        SipEndpoint.IncomingCall += OnIncomingCall;
        SipEndpoint.CallStateChanged += OnCallStateChanged;

        _eventService?.Register(this);
    }

    /// <summary>
    /// Starts the SIP engine once for the process, logging into the program's log folder.
    /// </summary>
    public static void InitializeSipStack()
    {
        lock (StackLock)
        {
            // Calls after a successful start return here at once.
            if (SipEndpoint.IsInitialized)
            {
                return;
            }

            try
            {
                // The engine log goes to LocalApplicationData/CYTEREN/Logs/sip.log.
                var logFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CYTEREN", "Logs");
                SipEndpoint.Initialize(Path.Combine(logFolder, "sip.log"));
                Logger.Info("SIP stack initialized");
            }
            catch (Exception exception)
            {
                // A failed start is only logged, so the caller gets no sign of it.
                Logger.Error(exception);
            }
        }
    }

    public static void UnInitializeSipStack()
    {
        lock (StackLock)
        {
            try
            {
                SipEndpoint.Shutdown();
                Logger.Info("SIP stack shut down");
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }
    }

    #region ISipService

    /// <summary>
    /// Example: with capture priorities ["Headset", "Laptop Mic"] and only "Laptop Mic" and "USB"
    /// plugged in, "Laptop Mic" is chosen. When no name matches, the engine keeps its current
    /// device. Names must match exactly.
    /// </summary>
    public void SetAudioDevicePriorities(IEnumerable<string>? captureDeviceNames, IEnumerable<string>? playbackDeviceNames)
    {
        var captureDevice = GetFirstPluggedIn(captureDeviceNames, GetCaptureDevices());
        if (captureDevice != null)
        {
            SipEndpoint.SetCaptureDevice(captureDevice.Name);
        }

        var playbackDevice = GetFirstPluggedIn(playbackDeviceNames, GetPlaybackDevices());
        if (playbackDevice != null)
        {
            SipEndpoint.SetPlaybackDevice(playbackDevice.Name);
        }

        Logger.Info($"Microphone: {SipEndpoint.CaptureDeviceName}, speaker: {SipEndpoint.PlaybackDeviceName}");
    }

    /// <summary>
    /// A device that has both inputs and outputs appears in this list and in the playback list.
    /// </summary>
    public List<AudioDevice> GetCaptureDevices()
    {
        return SipEndpoint.GetAudioDevices()
                          .Where(x => x.InputCount > 0)
                          .Select(x => new AudioDevice(x.Name, x.Id.ToString()))
                          .ToList();
    }

    public List<AudioDevice> GetPlaybackDevices()
    {
        return SipEndpoint.GetAudioDevices()
                          .Where(x => x.OutputCount > 0)
                          .Select(x => new AudioDevice(x.Name, x.Id.ToString()))
                          .ToList();
    }

    /// <summary>
    /// The engine setting is changed on a thread-pool thread.
    /// </summary>
    public Task SetLogLevelAsync(int logLevel)
    {
        return Task.Run(() =>
        {
            Logger.Debug($"SIP log level: {logLevel}");
            SipEndpoint.LogLevel = logLevel;
        });
    }

    public Task SetRecordLocalAudioAsync(bool recordLocalAudio)
    {
        return Task.Run(() =>
        {
            Logger.Debug($"Record local audio: {recordLocalAudio}");
            SipEndpoint.RecordLocalAudio = recordLocalAudio;
        });
    }

    public bool HasCall(string uciCallId)
    {
        return GetPjCallId(uciCallId) != null;
    }

    public bool AnswerCall(string uciCallId)
    {
        return TryCallAction(uciCallId, SipEndpoint.Answer);
    }

    public bool HangupCall(string uciCallId)
    {
        return TryCallAction(uciCallId, SipEndpoint.Hangup);
    }

    public bool SetMute(string uciCallId, bool mute)
    {
        // SetMicrophoneMute gets no call id; the UCI call id only decides whether a matching call
        // exists, and so whether the change is made.
        return TryCallAction(uciCallId, _ => SipEndpoint.SetMicrophoneMute(mute));
    }

    #endregion

    #region IEventReceiver

    public Task OnEventReceived(EventBase eventBase)
    {
        switch (eventBase)
        {
            case UciSoftPhoneConfigurationEvent softPhoneConfigurationEvent:
                Register(softPhoneConfigurationEvent.Configuration);
                break;
            // Only a lost UCI connection is handled here; a restored connection registers again
            // only through the next soft phone configuration event.
            case UciConnectionStateEvent { UciConnected: false }:
                Unregister();
                break;
            case HeadsetActionEvent headsetActionEvent:
                HandleHeadsetAction(headsetActionEvent);
                break;
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Removes the account but leaves any entries in _calls.
    /// </summary>
    public void CleanUpData(bool userChanged)
    {
        Unregister();
    }

    #endregion

    /// <summary>
    /// The receiver is taken off the event service first, so no more events arrive; then the engine
    /// handlers are detached, and last the account is removed.
    /// </summary>
    public void Dispose()
    {
        _eventService?.Unregister(this);
        SipEndpoint.RegistrationStateChanged -= OnRegistrationStateChanged;
        SipEndpoint.IncomingCall -= OnIncomingCall;
        SipEndpoint.CallStateChanged -= OnCallStateChanged;
        Unregister();
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// A new configuration replaces the account of the one before.
    /// </summary>
    private void Register(UciSoftPhoneConfiguration configuration)
    {
        lock (_accountLock)
        {
            Unregister();
            // An empty user id or realm leaves no account at all, because the previous one was
            // already removed above.
            if (string.IsNullOrEmpty(configuration.SipUserId) || string.IsNullOrEmpty(configuration.Realm))
            {
                Logger.Info("No soft phone configured");
                return;
            }

            try
            {
                // Example: realm "pbx.local" with port 5060 gives "sip:pbx.local:5060", while port
                // 0 gives "sip:pbx.local". The account URI is then "sip:<user id>@pbx.local".
                var registrar = configuration.SipPort > 0 ? $"sip:{configuration.Realm}:{configuration.SipPort}" : $"sip:{configuration.Realm}";
                _accountId = SipEndpoint.AddAccount($"sip:{configuration.SipUserId}@{configuration.Realm}", registrar,
                                                    configuration.SipUserId, configuration.SipPassword, configuration.Realm);
                Logger.Info($"Soft phone account {_accountId} registers {configuration.SipUserId} at {registrar}");
            }
            catch (Exception exception)
            {
                // After a failure _accountId stays null, since Unregister cleared it first.
                Logger.Error(exception);
            }
        }
    }

    private void Unregister()
    {
        lock (_accountLock)
        {
            if (_accountId == null)
            {
                return;
            }

            try
            {
                // If removal fails, the id is still cleared below, so the account is forgotten
                // either way.
                SipEndpoint.RemoveAccount(_accountId.Value);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }

            Logger.Info($"Soft phone account {_accountId} removed");
            _accountId = null;
        }
    }

    private void HandleHeadsetAction(HeadsetActionEvent headsetActionEvent)
    {
        // Headset actions are ignored for engine call ids that are not in _calls.
        if (!_calls.ContainsKey(headsetActionEvent.PjCallId))
        {
            return;
        }

        try
        {
            switch (headsetActionEvent.HeadsetAction)
            {
                case HeadsetAction.AnswerCall:
                    SipEndpoint.Answer(headsetActionEvent.PjCallId);
                    break;
                case HeadsetAction.EndCall:
                case HeadsetAction.RejectCall:
                    SipEndpoint.Hangup(headsetActionEvent.PjCallId);
                    break;
                // DTMF is sent only when digits are present; other actions do nothing.
                case HeadsetAction.DialDtmf when !string.IsNullOrEmpty(headsetActionEvent.Digits):
                    SipEndpoint.SendDtmf(headsetActionEvent.PjCallId, headsetActionEvent.Digits!);
                    break;
            }
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
        }
    }

    private void OnRegistrationStateChanged(SipRegistrationInfo registrationInfo)
    {
        _eventService?.Enqueue(new SipRegistrationStateEvent(new SipRegistrationState
        {
            AccountId = registrationInfo.AccountId,
            IsRegistered = registrationInfo.IsRegistered,
            SipStatusCode = registrationInfo.StatusCode,
            SipStatusText = registrationInfo.StatusText
        }));
    }

    private void OnIncomingCall(SipCallInfo sipCall)
    {
        // Without the UCI header the UCI call id is empty, and GetPjCallId never matches an empty
        // id, so such a call can only be handled through headset events.
        var incomingCall = new SipIncomingCallInfo
        {
            AccountId = sipCall.AccountId,
            CallId = sipCall.CallId,
            SipCallId = sipCall.SipCallId,
            UciCallId = sipCall.Headers.TryGetValue(UciCallIdHeader, out var uciCallId) ? uciCallId : string.Empty,
            AssertedIdentity = sipCall.Headers.TryGetValue(AssertedIdentityHeader, out var assertedIdentity) ? assertedIdentity : null,
            AlertInfoHeader = sipCall.Headers.TryGetValue(AlertInfoHeader, out var alertInfo) ? alertInfo : null
        };
        // The indexer overwrites an entry that already has the same engine call id.
        _calls[sipCall.CallId] = incomingCall;

        // The event is published before the auto-answer check, so listeners see every incoming
        // call.
        _eventService?.Enqueue(new SipIncomingCallEvent(incomingCall));

        // The server calls the soft phone first for a call that the user places from it, and asks
        // for it to be answered at once.
        if (sipCall.Headers.TryGetValue(CallInfoHeader, out var callInfo) && callInfo.Contains(AutoAnswerCallInfo, StringComparison.OrdinalIgnoreCase))
        {
            Logger.Info($"Answering call {sipCall.CallId} of UCI call {incomingCall.UciCallId} at once");
            try
            {
                SipEndpoint.Answer(sipCall.CallId);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }

            // An auto-answered call skips the Ringing audio state and the ringtone.
            return;
        }

        PublishAudioState(PhoneAudioState.Ringing, sipCall);

        // A missing Alert-Info header counts as external. Any header that contains "internal", in
        // any letter case, counts as internal.
        var isInternalCall = incomingCall.AlertInfoHeader?.Contains(InternalAlertInfo, StringComparison.OrdinalIgnoreCase) ?? false;
        // The ringer task is started but not awaited.
        _ringerService?.StartRingingAsync(isInternalCall);
    }

    private void OnCallStateChanged(SipCallInfo sipCall)
    {
        // States other than Confirmed and Disconnected are ignored.
        switch (sipCall.State)
        {
            case SipCallState.Confirmed:
                _ringerService?.StopRingingAsync();
                PublishAudioState(PhoneAudioState.Connected, sipCall);
                break;
            case SipCallState.Disconnected:
                _calls.TryRemove(sipCall.CallId, out _);
                _ringerService?.StopRingingAsync();
                // Example: with two calls, the first to disconnect sends Idle with its own call
                // id. When the last one disconnects, _calls is empty, so Idle goes out with null
                // and becomes call id -1.
                PublishAudioState(PhoneAudioState.Idle, _calls.IsEmpty ? null : sipCall);
                break;
        }
    }

    /// <summary>
    /// Without a call left the headsets go idle (call id -1).
    /// </summary>
    private void PublishAudioState(PhoneAudioState phoneAudioState, SipCallInfo? sipCall)
    {
        _eventService?.Enqueue(new AudioStateEvent
        {
            PhoneAudioState = phoneAudioState,
            PjCallId = sipCall?.CallId ?? -1,
            PeerNumber = sipCall == null ? null : GetPeerNumber(sipCall.RemoteUri),
            PeerName = sipCall == null ? null : GetPeerName(sipCall.RemoteUri)
        });
    }

    private int? GetPjCallId(string uciCallId)
    {
        if (string.IsNullOrEmpty(uciCallId))
        {
            return null;
        }

        // When several entries share a UCI call id, the first one found is used.
        return _calls.Values.FirstOrDefault(x => x.UciCallId == uciCallId)?.CallId;
    }

    /// <summary>
    /// Returns false when no call matches or when the action throws; the exception is logged.
    /// </summary>
    private bool TryCallAction(string uciCallId, Action<int> action)
    {
        var pjCallId = GetPjCallId(uciCallId);
        if (pjCallId == null)
        {
            return false;
        }

        try
        {
            action(pjCallId.Value);
            return true;
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
            return false;
        }
    }

    private static AudioDevice? GetFirstPluggedIn(IEnumerable<string>? deviceNames, List<AudioDevice> availableDevices)
    {
        // The preference order wins over the order of the available devices, and null names mean
        // that no device is chosen.
        return (deviceNames ?? Enumerable.Empty<string>())
               .Select(name => availableDevices.FirstOrDefault(x => x.Name == name))
               .FirstOrDefault(x => x != null);
    }

    /// <summary>
    /// "\"Alice\" &lt;sip:11@pbx&gt;" gives "11".
    /// </summary>
    private static string GetPeerNumber(string remoteUri)
    {
        // Example: "sip:12;user=phone" gives "12", because the text after "sip:" is cut at the
        // first '@', '>' or ';'.
        var start = remoteUri.IndexOf("sip:", StringComparison.OrdinalIgnoreCase);
        var uri = start < 0 ? remoteUri : remoteUri.Substring(start + 4);
        var end = uri.IndexOfAny(new[] { '@', '>', ';' });
        return end < 0 ? uri : uri.Substring(0, end);
    }

    /// <summary>
    /// The display name before the address, without quotes; empty when there is none.
    /// </summary>
    private static string GetPeerName(string remoteUri)
    {
        var end = remoteUri.IndexOf('<');
        // A '<' at the very start or no '<' at all gives an empty name. For example, "Bob
        // <sip:12@pbx>" gives "Bob".
        return end <= 0 ? string.Empty : remoteUri.Substring(0, end).Trim().Trim('"');
    }
}
