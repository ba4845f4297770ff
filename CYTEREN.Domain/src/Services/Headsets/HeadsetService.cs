/*
 * Drives headset devices from call, connection and device events and from the user's own presence,
 * and turns headset button actions back into events. On a headless client or a terminal server the
 * constructor returns before registering, subscribing or creating the headset wrapper, so every
 * later call does nothing through the null checks. Otherwise it resolves missing dependencies from
 * the Splat locator, registers for the event types in EventTypes, subscribes to its own state
 * changes and creates the wrapper.
 */
#pragma warning disable CS8032, CA1416

namespace CYTEREN.Domain.Services.Headsets
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Events.Interfaces;
    using Interfaces;
    using Models.Events;
    using Models.Uci.UserState;
    using NLog;
    using SolvaRia.Headsets.Headsets;
    using SolvaRia.Headsets.Interfaces;
    using SolvaRia.Utils.Utils;
    using Splat;
    using Uci.Interfaces;
    using CYTEREN.Utils;

    public class HeadsetService : IEventReceiver, IHeadsetService, IDisposable
    {
        private readonly IEventService _eventService;
        private IHeadsets? _headsets;
        private IDisposable? _ownUserStateSubscription;

        public HeadsetService(IEventService? eventService = null, IUciUserStateService? uciUserStateService = null, bool isHeadlessClient = false)
        {
            if (isHeadlessClient)
            {
                Logger.Info("Headless client -> do not initialize headset service");
                return;
            }

            if (RdpUtils.IsRunningOnTerminalServer())
            {
                Logger.Info("Running on Terminal server -> do not initialize headset service");
                return;
            }

            // Dependencies not passed in are looked up in the Splat locator.
            _eventService = eventService ?? Locator.Current.GetService<IEventService>()!;
            uciUserStateService ??= Locator.Current.GetService<IUciUserStateService>();
            // Register only enqueues the change; once it is processed, the cached events for
            // EventTypes are sent to this receiver.
            _eventService?.Register(this);

            _ownUserStateSubscription = uciUserStateService!.OwnUciUserStateChanged.Subscribe(OnOwnUserStateChanged);

            InitializeHeadsetSdks();
        }

        #region Interface IHeadsetService
        public List<EventTypeFilter> EventTypeFilters { get; } = new List<EventTypeFilter>
        {
            EventTypeFilter.AudioEvents,
            EventTypeFilter.ConnectionEvents,
            EventTypeFilter.HardwareEvents,
            EventTypeFilter.OwnStateAndSettingsEvents
        };

        /// <summary>
        /// The event service forwards only events whose type is in this list, and these are the
        /// three cases OnEventReceived handles.
        /// </summary>
        public List<EventType> EventTypes { get; } = new List<EventType>
        {
            EventType.AudioStateEvent,
            EventType.UciConnectionStateEvent,
            EventType.AnyDeviceChangedEvent
        };

        /// <summary>
        /// Ends the state subscription and disposes the headset wrapper; nulling both makes a
        /// second call do nothing.
        /// </summary>
        public void Dispose()
        {
            _ownUserStateSubscription?.Dispose();
            _ownUserStateSubscription = null;
            ((IDisposable?)_headsets)?.Dispose();
            _headsets = null;
        }

        #endregion

        /// <summary>
        /// Creates the wrapper once; each headset action is forwarded through the event service as
        /// a HeadsetActionEvent carrying the action, call ID and digits.
        /// </summary>
        private void InitializeHeadsetSdks()
        {
            if (_headsets != null)
            {
                return;
            }
            _headsets = new HeadsetWrapper("CYTEREN", "Cyteren UCC");
            _headsets.HeadsetAction += (action, id, digits) =>
            {
                _eventService?.Enqueue(new HeadsetActionEvent { HeadsetAction = action, PjCallId = id, Digits = digits });
            };
        }

        #region Interface IEventReceiver
        /// <summary>
        /// Casts by EventType, so an event's type must match its class; other types are ignored.
        /// The work runs synchronously and a completed task is returned.
        /// </summary>
        public Task OnEventReceived(EventBase eventBase)
        {
            switch (eventBase.EventType)
            {
                case EventType.AudioStateEvent:
                    HandleAudioStateEvent((AudioStateEvent)eventBase);
                    break;
                case EventType.UciConnectionStateEvent:
                    HandleUciConnectionStateEvent((UciConnectionStateEvent)eventBase);
                    break;
                case EventType.AnyDeviceChangedEvent:
                    HandleAnyDeviceChangedEvent();
                    break;
            }

            return Task.CompletedTask;
        }

        public void CleanUpData(bool userChanged)
        {
        }

        #endregion

        /// <summary>
        /// Logout or any failure sets the headset idle and clears do-not-disturb; other connection
        /// states change nothing.
        /// </summary>
        private void HandleUciConnectionStateEvent(UciConnectionStateEvent uciConnectionStateEvent)
        {
            switch (uciConnectionStateEvent.ConnectionState)
            {
                case UciConnectionState.ConnectionStateLoggedOut:
                case UciConnectionState.ConnectionStateFailed:
                case UciConnectionState.ConnectionStateFailedAuthentication:
                    _headsets?.SetIdle();
                    _headsets?.SetDnD(false);
                    break;
            }
        }

        /// <summary>
        /// Headset do-not-disturb is on when either the user's DoNotDisturb flag is set or the chat
        /// presence is DoNotDisturb; a null state is ignored.
        /// </summary>
        private void OnOwnUserStateChanged(UciUserState uciUserState)
        {
            if (uciUserState == null)
            {
                return;
            }

            _headsets?.SetDnD(uciUserState.DoNotDisturb || uciUserState.ChatPresence == XmppPresenceState.DoNotDisturb);
        }

        private void HandleAudioStateEvent(AudioStateEvent audioStateEvent)
        {
            Logger.Info($"{audioStateEvent.PhoneAudioState}, pjCallId: {audioStateEvent.PjCallId}");
            // A call ID of -1 sets the headset idle whatever the audio state; states not listed
            // below leave it unchanged.
            if (audioStateEvent.PjCallId == -1)
            {
                _headsets?.SetIdle();
                return;
            }

            switch (audioStateEvent.PhoneAudioState)
            {
                case PhoneAudioState.Idle:
                    _headsets?.SetIdle();
                    break;
                case PhoneAudioState.Ringing:
                    _headsets?.SetRinging(audioStateEvent.PjCallId, audioStateEvent.PeerNumber, audioStateEvent.PeerName);
                    break;
                case PhoneAudioState.Connected:
                    _headsets?.SetConnected(audioStateEvent.PjCallId, audioStateEvent.PeerNumber, audioStateEvent.PeerName);
                    break;
            }
        }

        /// <summary>
        /// Asks the wrapper to scan HID devices again after any device change.
        /// </summary>
        private void HandleAnyDeviceChangedEvent()
        {
            _headsets?.RefreshHidDevices();
        }

        #region Fields

        private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();
        #endregion 
    }
}
