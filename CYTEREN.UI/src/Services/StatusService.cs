/*
 * Derives an automatic chat presence from the detectors' streams, the meeting flag and a settings
 * trigger, and applies it through the chat service and the user state service. _ownPresence
 * mirrors the own presence reported by the user state service. _presenceBeforeAutoPresence holds
 * the value to restore while an automatic presence is in force, and SetChatPresenceAsync clears it
 * so that a user's choice is not overwritten when the user returns. UpdateIdleTime copies the idle
 * timeout into the detector and forces a re-evaluation against the current settings.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using NLog;
using ReactiveUI;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Utils;
using CYTEREN.UI.Various;
using CYTEREN.Utils;

namespace CYTEREN.UI.Services
{
    /// <summary>
    /// Sets the own chat presence on the user's request, and on its own while the user is away
    /// from the computer: Away with the auto away message while the user is idle, the screen
    /// saver runs or the session is locked (each as the settings allow; idle not during a running
    /// meeting), Offline with the offline message while the Windows session is inactive. Only an
    /// Available or FreeForChat presence is changed on its own, and it comes back once the user
    /// returns.
    /// </summary>
    public class StatusService : IStatusService, IDisposable
    {
        private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
        private readonly IChatService _chatService;
        private readonly IUciUserStateService _uciUserStateService;
        private readonly IdleStateDetector _idleStateDetector = new();
        private readonly ScreenSaverDetector _screenSaverDetector = new();
        private readonly WindowsSessionDetector _windowsSessionDetector = new();
        private readonly BehaviorSubject<bool> _isNeonMeetingRunning = new(false);
        private readonly Subject<bool> _settingsChanged = new();
        private readonly IDisposable _ownUserStateSubscribe;
        private readonly IDisposable _autoPresenceSubscribe;

        /// <summary>
        /// Starts as Available with an empty message until the user state service reports the own
        /// state.
        /// </summary>
        private (XmppPresenceState PresenceState, string Message) _ownPresence = (XmppPresenceState.Available, string.Empty);
        /// <summary>
        /// Null while no automatic presence is applied; otherwise it holds the presence to bring
        /// back.
        /// </summary>
        private (XmppPresenceState PresenceState, string Message)? _presenceBeforeAutoPresence;

        public StatusService(IChatService? chatService = null, IUciUserStateService? uciUserStateService = null)
        {
            _chatService = chatService ?? Locator.Current.GetService<IChatService>();
            _uciUserStateService = uciUserStateService ?? Locator.Current.GetService<IUciUserStateService>();

            // Null states are skipped, so the last real state is kept. The field itself is null
            // when no user state service is available.
            _ownUserStateSubscribe = _uciUserStateService?.OwnUciUserStateChanged
                .WhereNotNull()
                .Subscribe(uciUserState => _ownPresence = (uciUserState.ChatPresence, uciUserState.ChatPresenceMessage));

            // Each source is seeded with a starting value (not idle, no screen saver, unlocked,
            // active, settings ticked), and the meeting BehaviorSubject already holds one, so
            // CombineLatest emits at once. The settings value is ignored; it only makes the
            // combination recompute with the current settings. DistinctUntilChanged compares state
            // and message, so a recomputation with an unchanged result does not set the presence
            // again.
            _autoPresenceSubscribe = Observable.CombineLatest(
                    _idleStateDetector.IsIdleChanged.StartWith(false),
                    _screenSaverDetector.IsScreenSaverRunningChanged.StartWith(false),
                    _windowsSessionDetector.WindowsSessionLockedChanged.StartWith(false),
                    _windowsSessionDetector.WindowsSessionActiveChanged.StartWith(true),
                    _isNeonMeetingRunning,
                    _settingsChanged.StartWith(true),
                    (isIdle, isScreenSaverRunning, isLocked, isActive, isNeonMeetingRunning, _) =>
                        GetAutoPresence(isIdle, isScreenSaverRunning, isLocked, isActive, isNeonMeetingRunning))
                .DistinctUntilChanged()
                .Subscribe(autoPresence => ApplyAutoPresenceAsync(autoPresence).Await());
        }

        public bool IsWindowsSessionLocked => _windowsSessionDetector.WindowsSessionLocked;

        public bool IsNeonMeetingRunning
        {
            get => _isNeonMeetingRunning.Value;
            // Setting the flag feeds the combined stream. For example, with idle true and
            // AutoAwayIdle on, ending a meeting switches the presence from unchanged to Away.
            set => _isNeonMeetingRunning.OnNext(value);
        }

        /// <summary>
        /// A presence the user chose replaces the one that an automatic change would bring back.
        /// </summary>
        public async Task SetChatPresenceAsync(XmppPresenceState presenceState, string message)
        {
            // Clearing this first means the next return from an automatic presence restores
            // nothing, so a presence the user picks while Away stays in place once idle ends.
            _presenceBeforeAutoPresence = null;
            await SetPresenceAsync(presenceState, message);
        }

        /// <summary>
        /// Applies the auto away settings: the idle time (none while idle detection is off) and
        /// whether screen saver and lock count.
        /// </summary>
        public void UpdateIdleTime()
        {
            var settings = SettingsManager.Settings;
            // When AutoAwayIdle is off, the detector gets 0 whatever AutoAwayIdleSeconds holds.
            // GetAutoPresence also checks AutoAwayIdle on its own.
            _idleStateDetector.IdleTimeSeconds = settings.AutoAwayIdle ? settings.AutoAwayIdleSeconds : 0;
            // Ticks the settings stream so the combined presence is recomputed under the new
            // settings.
            _settingsChanged.OnNext(true);
        }

        public void Dispose()
        {
            // The subscriptions are disposed before the detectors they listen to.
            _autoPresenceSubscribe.Dispose();
            _ownUserStateSubscribe?.Dispose();
            _idleStateDetector.Dispose();
            _screenSaverDetector.Dispose();
            _windowsSessionDetector.Dispose();
        }

        private static (XmppPresenceState PresenceState, string Message)? GetAutoPresence(bool isIdle, bool isScreenSaverRunning,
            bool isLocked, bool isActive, bool isNeonMeetingRunning)
        {
            var settings = SettingsManager.Settings;
            // An inactive session overrides everything else. It returns Offline even when the user
            // is also locked or idle.
            if (!isActive)
            {
                return (XmppPresenceState.Offline, settings.AutoPresenceOfflineMessage ?? string.Empty);
            }

            // A running meeting suppresses only the idle case. For example, a locked screen with
            // AutoAwayComputerLocked on still gives Away during a meeting.
            if ((isLocked && settings.AutoAwayComputerLocked)
                || (isScreenSaverRunning && settings.AutoAwayScreenSaver)
                || (isIdle && settings.AutoAwayIdle && !isNeonMeetingRunning))
            {
                return (XmppPresenceState.Away, settings.AutoAwayMessage ?? string.Empty);
            }

            // Null means no automatic presence applies, so ApplyAutoPresenceAsync restores any
            // saved presence.
            return null;
        }

        private async Task ApplyAutoPresenceAsync((XmppPresenceState PresenceState, string Message)? autoPresence)
        {
            if (autoPresence is { } presence)
            {
                // Only the first automatic presence in a row saves the presence to restore. For
                // example, Away followed by Offline keeps the Available saved before Away, even
                // though _ownPresence may by then read Away.
                if (_presenceBeforeAutoPresence is null)
                {
                    // If the own presence is neither Available nor FreeForChat, nothing is set and
                    // nothing is saved, so no restore follows either.
                    if (_ownPresence.PresenceState is not (XmppPresenceState.Available or XmppPresenceState.FreeForChat))
                    {
                        return;
                    }

                    _presenceBeforeAutoPresence = _ownPresence;
                }

                _logger.Info($"Automatic chat presence {presence.PresenceState}");
                await SetPresenceAsync(presence.PresenceState, presence.Message);
                return;
            }

            // A null result with nothing saved, for example right at start-up, does nothing.
            if (_presenceBeforeAutoPresence is { } presenceBefore)
            {
                _presenceBeforeAutoPresence = null;
                _logger.Info($"Chat presence back to {presenceBefore.PresenceState}");
                await SetPresenceAsync(presenceBefore.PresenceState, presenceBefore.Message);
            }
        }

        private async Task SetPresenceAsync(XmppPresenceState presenceState, string message)
        {
            // State and message are set in two separate calls, state first; a null message is sent
            // as an empty string.
            await _chatService.SetOwnPresenceAsync(presenceState);
            await _uciUserStateService.SetChatPresenceMessageAsync(message ?? string.Empty);
        }
    }
}
