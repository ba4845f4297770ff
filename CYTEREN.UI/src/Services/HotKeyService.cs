/*
 * Loads hotkey definitions from hotkeys.xml in the settings folder, falling back to built-in
 * defaults, and registers them as global hotkeys whose callbacks dial a number, answer a call or
 * hang up through IPhoneService. Definitions are kept in _hotKeys, where they can be replaced and
 * saved; live registrations are kept separately in _hotkeyRegistrations. A changed definition
 * therefore takes effect only after ReRegisterHotkeys. As an event receiver, the service reacts to
 * FullData events by disposing premium registrations when the soft phone is disabled.
 */
using System.Windows.Input;
using DynamicData;
using NLog;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Various;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using SolvaRia.Utils.Utils;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.Utils;
using Splat;

namespace CYTEREN.UI.Services
{
    public class HotKeyService : IHotKeyService, IEventReceiver
    {
        private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
        /// <summary>
        /// Each registration's Id is the integer value of its HotKeyType, passed in at
        /// registration, which UnregisterPremiumHotkeys casts back to the type.
        /// </summary>
        private readonly List<GlobalHotkey> _hotkeyRegistrations = [];
        private readonly IPhoneService _phoneService;
        /// <summary>
        /// Expects one entry per HotKeyType, because GetHotkey uses SingleOrDefault, which throws
        /// on duplicates.
        /// </summary>
        private readonly List<HotKey> _hotKeys;
        private readonly IUciConnectionService _uciConnectionService;

        /// <summary>
        /// Kept from the last RegisterHotkeys call so ReRegisterHotkeys repeats the same choice.
        /// </summary>
        private bool _registerPremiumHotkeys;

        /// <summary>
        /// Used only when no hotkey list can be loaded. Key.None leaves DialNumberFromClipboard
        /// unbound, so RegisterHotkey skips it.
        /// </summary>
        private static readonly List<HotKey> DefaultHotkeys =
        [
            new(
                HotKeyType.CopyToDialingService,
                Key.W,
                ModifierKeys.Control | ModifierKeys.Shift
            ),
            new(
                HotKeyType.DialNumberFromClipboard,
                Key.None,
                ModifierKeys.None
            ),
            new(
                HotKeyType.CyterenCallAnswerCall,
                Key.M,
                ModifierKeys.Control | ModifierKeys.Shift
            ),
            new(
                HotKeyType.CyterenCallHangupCall,
                Key.A,
                ModifierKeys.Control | ModifierKeys.Shift
            )
        ];

        public List<EventTypeFilter> EventTypeFilters { get; } = new();

        /// <summary>
        /// FullData is the only event type this receiver lists, and it is the only one
        /// OnEventReceived acts on.
        /// </summary>
        public List<EventType> EventTypes { get; } =
        [
            EventType.FullData
        ];

        /// <summary>
        /// Any dependency not passed in is taken from the Splat locator. Hotkeys are loaded before
        /// the service registers for events, and it registers only if an event service was found.
        /// </summary>
        public HotKeyService(IPhoneService? phoneService = null, IEventService? eventService = null, IUciConnectionService? uciConnectionService = null)
        {
            _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();
            _uciConnectionService = uciConnectionService ?? Locator.Current.GetService<IUciConnectionService>();

            eventService ??= Locator.Current.GetService<IEventService>();
            _hotKeys = [];
            LoadHotkeys();

            eventService?.Register(this);
        }

        /// <summary>
        /// When full data arrives and the soft phone is not enabled, premium registrations are
        /// disposed. Other event types fall through and complete at once.
        /// </summary>
        public Task OnEventReceived(EventBase eventBase)
        {
            switch (eventBase.EventType)
            {
                case EventType.FullData:
                    if (!_uciConnectionService.SoftPhoneEnabled)
                    {
                        UnregisterPremiumHotkeys();
                    }
                    break;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// userChanged is not used. All registrations except those with Id 99 are released.
        /// </summary>
        public void CleanUpData(bool userChanged)
        {
            UnregisterHotKeys();
        }

        public HotKey GetHotkey(HotKeyType hotKeyType)
        {
            // Returns null when no definition has this type.
            return _hotKeys.SingleOrDefault(x => x.HotKeyType.Equals(hotKeyType));
        }

        /// <summary>
        /// True when the given hotkey differs, by HotKey.Equals, from the stored definition of the
        /// same type.
        /// </summary>
        public bool IsHotkeyChanged(HotKey hotKey)
        {
            return !hotKey.Equals(GetHotkey(hotKey.HotKeyType));
        }

        /// <summary>
        /// Replaces the stored definition of the same type with the new one. It does not register
        /// or save it; ReRegisterHotkeys and SaveHotkeys do that.
        /// </summary>
        public void ReplaceHotkey(HotKey hotKey)
        {
            _hotKeys.Replace(GetHotkey(hotKey.HotKeyType), hotKey);
        }

        public void SaveHotkeys()
        {
            // Writes the whole current list, which LoadHotkeys then reads in place of the
            // defaults.
            XmlUtils.SaveXmlFile(CommonUtils.GetCombinedSettingsPath("hotkeys.xml"), _hotKeys);
        }

        /// <summary>
        /// Releases the existing registrations first, so the current definitions replace them.
        /// </summary>
        public void ReRegisterHotkeys()
        {
            UnregisterHotKeys();
            RegisterHotkeys(_registerPremiumHotkeys);
        }

        /// <summary>
        /// Each of the four types is looked up and registered with its callback. Types skipped by
        /// RegisterHotkey leave no registration.
        /// </summary>
        public void RegisterHotkeys(bool registerPremiumHotkeys)
        {
            _registerPremiumHotkeys = registerPremiumHotkeys;

            var hotKeySelectedString = GetHotkey(HotKeyType.CopyToDialingService);
            RegisterHotkey(hotKeySelectedString, DialSelectedStringCallback);

            var hotKeyClipboardString = GetHotkey(HotKeyType.DialNumberFromClipboard);
            RegisterHotkey(hotKeyClipboardString, DialClipboardStringCallback);

            var hotKeyCyterenCallAcceptCall = GetHotkey(HotKeyType.CyterenCallAnswerCall);
            RegisterHotkey(hotKeyCyterenCallAcceptCall, AcceptCallCallback);

            var hotKeyCyterenCallDisconnectCall = GetHotkey(HotKeyType.CyterenCallHangupCall);
            RegisterHotkey(hotKeyCyterenCallDisconnectCall, DisconnectCallCallback);
        }

        public void UnregisterHotKeys()
        {
            // Selects every registration whose Id is not 99; registrations with Id 99 are neither
            // removed nor disposed.
            var hotkeyRegistrationsNonToasts = _hotkeyRegistrations.Where((hotKeyRegistration) => {
                return !(hotKeyRegistration.Id == 99);
            }).ToArray();
            // The selected registrations are removed from the list before they are disposed.
            _hotkeyRegistrations.RemoveMany(hotkeyRegistrationsNonToasts);

            foreach (var hotkeyRegistration in hotkeyRegistrationsNonToasts)
            {
                hotkeyRegistration.Dispose();
            }
        }

        private void LoadHotkeys()
        {
            // When the loader returns null, the defaults are used. A loaded list is taken as it
            // is, even if it lacks some types.
            var hotKeys = XmlUtils.LoadXmlFile<List<HotKey>>(CommonUtils.GetCombinedSettingsPath("hotkeys.xml"));

            if (hotKeys is null)
            {
                _hotKeys.AddRange(DefaultHotkeys);
                return;
            }

            _hotKeys.AddRange(hotKeys);
        }

        /// <summary>
        /// Skips hotkeys bound to Key.None, and skips premium hotkeys unless RegisterHotkeys asked
        /// for them.
        /// </summary>
        private void RegisterHotkey(HotKey hotKey, Action callback)
        {
            if (hotKey.Key == Key.None)
            {
                return;
            }

            if (IsPremiumHotkey(hotKey.HotKeyType) && (!_registerPremiumHotkeys))
            {
                return;
            }

            // Converts the WPF Key to a Win32 virtual-key code.
            var virtualKey = KeyInterop.VirtualKeyFromKey(hotKey.Key);
            // ModifierKeys values (Alt 1, Control 2, Shift 4, Windows 8) line up with the Win32
            // hotkey modifier flags; for example, Control|Shift gives 6.
            var modifierFlags = (int)hotKey.Modifiers;

            // A null result means registration failed: the failure is logged and nothing is
            // stored.
            var globalHotKey = GlobalHotkey.TryRegister((int)hotKey.HotKeyType, virtualKey, modifierFlags, callback);
            if (globalHotKey is not null)
            {
                _hotkeyRegistrations.Add(globalHotKey);
            }
            else
            {
                _logger.Error("Failed to register hotkey.");
                return;
            }
        }

        /// <summary>
        /// When this application is active, sends WM_COPY to the focused control to copy its
        /// selection, then reads the clipboard. If that yields nothing, the clipboard is read again
        /// with the other flag. Exceptions are logged, not rethrown.
        /// </summary>
        private void DialSelectedStringCallback()
        {
            try
            {
                _logger.Trace("Hotkey pressed: Dial selected number");

                var dialString = string.Empty;

                if (NativeUtils.IsApplicationActivated())
                {
                    // GetFocus returns zero when no window of this thread has keyboard focus, and
                    // then no copy message is sent.
                    var focusedHwnd = NativeUtils.GetFocus();
                    if (focusedHwnd != IntPtr.Zero)
                    {
                        NativeUtils.SendMessage(focusedHwnd, NativeUtils.WM_COPY, 0, 0);
                        _logger.Trace("Dial selected number");
                        dialString = ClipboardUtils.GetDialStringFromClipboard(false);
                    }
                }

                if (string.IsNullOrEmpty(dialString))
                {
                    _logger.Trace("Dial selected number from 3rd party app (get number via clipboard)");
                    dialString = ClipboardUtils.GetDialStringFromClipboard(true);
                }

                // still null
                if (string.IsNullOrEmpty(dialString))
                {
                    _logger.Trace("No selected text retrieved via clipboard -> ignore");
                    return;
                }

                _logger.Trace("Dial: {0}", dialString);
                // The tracking event is recorded before the call is placed.
                TrackingUtils.TrackEvent(TrackedEvent.CallStarted, "Source", "Hotkey");
                _phoneService.PlaceCallWithPhone(dialString, string.Empty, PhoneNumberSource.Clipboard, "");
            }
            catch (Exception e)
            {
                _logger.Error(e, "Dial selected string");
            }
        }

        /// <summary>
        /// Reads the clipboard directly without copying a selection first. Unlike
        /// DialSelectedStringCallback, it does not catch exceptions.
        /// </summary>
        private void DialClipboardStringCallback()
        {
            _logger.Trace("Hotkey pressed: Dial number from clipboard");

            var dialString = ClipboardUtils.GetDialStringFromClipboard(false);
            if (string.IsNullOrEmpty(dialString))
            {
                _logger.Trace("No text retrieved via clipboard -> ignore");
                return;
            }
            _logger.Trace("Dial: " + dialString);
            TrackingUtils.TrackEvent(TrackedEvent.CallStarted,"Source", "Hotkey");
            _phoneService.PlaceCallWithPhone(dialString, string.Empty, PhoneNumberSource.Clipboard, "");
        }

        /// <summary>
        /// Records the same CallStarted tracking event as the dial callbacks.
        /// </summary>
        private void AcceptCallCallback()
        {
            _logger.Trace("Hotkey pressed: accept call");
            TrackingUtils.TrackEvent(TrackedEvent.CallStarted, "Source", "Hotkey");
            _phoneService.AnswerCall();
        }

        private void DisconnectCallCallback()
        {
            _logger.Trace("Hotkey pressed: disconnect call");
            TrackingUtils.TrackEvent(TrackedEvent.CallStarted, "Source", "Hotkey");
            _phoneService.HangupCall();
        }

        /// <summary>
        /// Disposes premium registrations but leaves them in _hotkeyRegistrations, where only
        /// UnregisterHotKeys removes them. An exception stops the loop and is logged.
        /// </summary>
        private void UnregisterPremiumHotkeys()
        {
            _logger.Trace("");
            try
            {
                foreach (var hotkeyRegistration in _hotkeyRegistrations)
                {
                    if (IsPremiumHotkey((HotKeyType)hotkeyRegistration.Id))
                    {
                        hotkeyRegistration.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "RegisterHotkey");
            }
        }

        /// <summary>
        /// Brings the window to the foreground and logs the result, then calls SetWindowPos with
        /// zero position and size and the flags given.
        /// </summary>
        private void SetForegroundWindowCallback(IntPtr hwnd)
        {
            _logger.Trace("");
            var foregroundWindow = NativeUtils.SetForegroundWindow(hwnd);
            _logger.Trace($"SetForegroundWindow returned {foregroundWindow}");
            _logger.Trace("Set at top of z-order");
            NativeUtils.SetWindowPos(hwnd, IntPtr.Zero, 0, 0, 0, 0, true, true, false, true, false);
        }

        /// <summary>
        /// Only CyterenCallAnswerCall counts as premium, so the hang-up hotkey is registered
        /// whatever the premium flag says.
        /// </summary>
        private bool IsPremiumHotkey(HotKeyType hotKeyType)
        {
            return hotKeyType == HotKeyType.CyterenCallAnswerCall;
        }
    }
}
