using NLog;
using SolvaRia.BusyLight;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;

namespace CYTEREN.Domain.Services.Various;

/// <summary>
/// Shows on the busylights what the own phone audio, the own user state and the UCI connection
/// together say. While UseKuandoBusyLight is off the lights stay off.
/// </summary>
public class BusyLightService : IBusyLightService, IEventReceiver
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private readonly BusyLightDevice _busyLightDevice = new();
    private readonly object _lock = new();
    private bool _useKuandoBusyLight;
    private PhoneAudioState _phoneAudioState = PhoneAudioState.NULL;
    private TelephonyUserState _telephonyUserState = TelephonyUserState.off;
    private bool _isDisconnected = true;

    public BusyLightService(IEventService? eventService = null, IUciUserStateService? uciUserStateService = null)
    {
        eventService ??= Locator.Current.GetService<IEventService>();
        uciUserStateService ??= Locator.Current.GetService<IUciUserStateService>();
        eventService?.Register(this);
        uciUserStateService?.OwnUciUserStateChanged.Subscribe(OnOwnUserStateChanged);
    }

    public bool UseKuandoBusyLight
    {
        get => _useKuandoBusyLight;
        set
        {
            _useKuandoBusyLight = value;
            UpdateBusyLight();
        }
    }

    /// <summary>
    /// A connected call shows Busy whatever else is set. Otherwise the user state off shows
    /// Offline, a lost connection Disconnected, and the user states standard, away,
    /// do_not_disturb and busy show Online, Away, DoNotDisturb and OnThePhone.
    /// </summary>
    public static BusyLightMode CombinedBusyLightState(PhoneAudioState phoneAudioState, TelephonyUserState telephonyUserState,
        bool isDisconnected)
    {
        if (phoneAudioState == PhoneAudioState.CONNECTED)
        {
            return BusyLightMode.Busy;
        }

        if (telephonyUserState == TelephonyUserState.off)
        {
            return BusyLightMode.Offline;
        }

        if (isDisconnected)
        {
            return BusyLightMode.Disconnected;
        }

        if (telephonyUserState == TelephonyUserState.away)
        {
            return BusyLightMode.Away;
        }

        if (telephonyUserState == TelephonyUserState.do_not_disturb)
        {
            return BusyLightMode.DoNotDisturb;
        }

        if (telephonyUserState == TelephonyUserState.busy)
        {
            return BusyLightMode.OnThePhone;
        }

        return BusyLightMode.Online;
    }

    #region IEventReceiver

    public List<EventTypeFilter> EventTypeFilters { get; } = new()
    {
        EventTypeFilter.AudioEvents,
        EventTypeFilter.ConnectionEvents
    };

    public List<EventType> EventTypes { get; } = new()
    {
        EventType.AudioStateEvent,
        EventType.UciConnectionStateEvent
    };

    public Task OnEventReceived(EventBase eventBase)
    {
        switch (eventBase)
        {
            case AudioStateEvent audioStateEvent:
                lock (_lock)
                {
                    // A call id of -1 means no call.
                    _phoneAudioState = audioStateEvent.PjCallId == -1 ? PhoneAudioState.NULL : audioStateEvent.PhoneAudioState;
                }
                UpdateBusyLight();
                break;
            case UciConnectionStateEvent uciConnectionStateEvent:
                lock (_lock)
                {
                    _isDisconnected = !uciConnectionStateEvent.UciConnected;
                    // After a manual logout the own state is unknown until the next login.
                    if (uciConnectionStateEvent.IsManualLogout)
                    {
                        _telephonyUserState = TelephonyUserState.off;
                    }
                }
                UpdateBusyLight();
                break;
        }

        return Task.CompletedTask;
    }

    public void CleanUpData(bool userChanged)
    {
    }

    #endregion

    private void OnOwnUserStateChanged(UciUserState? uciUserState)
    {
        if (uciUserState == null)
        {
            return;
        }

        lock (_lock)
        {
            _telephonyUserState = ToBusyLightUserState(uciUserState);
        }
        UpdateBusyLight();
    }

    /// <summary>
    /// Do-not-disturb (telephony or chat) comes first, then an unavailable phone, then a call on
    /// any of the own phones, then an away chat presence.
    /// </summary>
    private static TelephonyUserState ToBusyLightUserState(UciUserState uciUserState)
    {
        if (uciUserState.DoNotDisturb || uciUserState.ChatPresence == XmppPresenceState.DoNotDisturb)
        {
            return TelephonyUserState.do_not_disturb;
        }

        if (uciUserState.TelephonyState == TelephonyUserState.Unavailable)
        {
            return TelephonyUserState.off;
        }

        if (uciUserState.TelephonyState is TelephonyUserState.Ringing or TelephonyUserState.Active)
        {
            return TelephonyUserState.busy;
        }

        if (uciUserState.ChatPresence is XmppPresenceState.Away or XmppPresenceState.ExtendedAway)
        {
            return TelephonyUserState.away;
        }

        return TelephonyUserState.standard;
    }

    private void UpdateBusyLight()
    {
        lock (_lock)
        {
            if (!_useKuandoBusyLight)
            {
                _busyLightDevice.TurnOff();
                return;
            }

            var mode = CombinedBusyLightState(_phoneAudioState, _telephonyUserState, _isDisconnected);
            Logger.Trace($"{_phoneAudioState}, {_telephonyUserState}, disconnected: {_isDisconnected} -> {mode}");
            _busyLightDevice.SetMode(mode);
        }
    }
}
