/*
 * Represents one Yealink device for the service wrapper. On creation it switches the device to the
 * Yealink HID protocol when needed and records its identity and capabilities. It turns translated
 * button presses into hook, reject, redial and dial events raised through the service wrapper, and
 * it applies ringer, hook-state and busy-light requests to the device. Digit keys pressed outside
 * a call are collected into a dial string that is sent as a phone number on the next hook-off,
 * while digits pressed during a call go out one at a time as DTMF. Cached ringing, hook and caller
 * state lets repeated requests skip the SDK call.
 */
using System;
using NLog;
using YealinkUsbSDK;
using SolvaRia.Utils.Utils;

namespace SolvaRia.Headsets.Headsets
{
    internal class YealinkDeviceWrapper
    {
        private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

        private readonly YealinkDeviceServiceWrapper _deviceService;
        private readonly IDevice _device;
        private readonly int _productId;
        /// <summary>
        /// Read from the same SDK call as IsSetBusyLightSupported; SetBusyLight checks this field.
        /// </summary>
        private readonly bool _supportsSetBusyLight;

        /// <summary>
        /// Digits collected outside a call and waiting to be dialled on hook-off. The string is
        /// reset after a 15 second gap between keys, when it is older than 30 seconds at hook-off,
        /// on the delete key, or when a key is pressed while ringing.
        /// </summary>
        private string _collectedDialString = string.Empty;
        private DateTime _lastKeyInputTimeStamp = DateTime.MinValue;

        /// <summary>
        /// Set only when an application request (not an acknowledgement) changes the hook state; it
        /// decides whether digits go out as DTMF or are collected.
        /// </summary>
        private bool _isInCall;
        /// <summary>
        /// Caller last passed to SetRinger or SetHookState. A different name or number forces the
        /// SDK call even when the state is unchanged.
        /// </summary>
        private string _talkingNumber = string.Empty;
        private string _talkingName = string.Empty;

        internal YealinkDeviceWrapper(IDevice device, YealinkDeviceServiceWrapper deviceService)
        {
            this._device = device;
            this._deviceService = deviceService;

            try
            {
                // A device that does not implement ICallControl makes this cast throw; the catch
                // logs it and construction continues.
                if (!((ICallControl)device).IsYlHidStdHidSupported())
                {
                    Logger.Trace(device.Name + " YlHidStdHidSupported not supported");
                }
                else
                {
                    var state = ((ICallControl)device).GetHidWorkingState();
                    Logger.Trace($"{device.Name} HidWorkingState: {state}");
                    // Only the default or another protocol is switched to the Yealink protocol; a
                    // device already using it is left as it is.
                    if (state == HidStateDef.HID_OTHER_PROTOCOL || state == HidStateDef.HID_DEFAULT)
                    {
                        Logger.Trace("Set device " + device.Name + " to use Yealink HID working state");
                        ((ICallControl)device).SetHidWorkingState(HidStateDef.HID_YEALINK_PROTOCOL);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            try
            {
                // If these reads throw, Name stays empty and the product ID stays 0, so IsValid
                // rejects the wrapper.
                this.DeviceId = device.DeviceId;
                this.Name = device.Name;
                this._productId = device.ProductId;

                Logger.Info($"Name: {this.Name}, Device ID: {this.DeviceId}, Product ID: {this._productId}");
                try
                {
                    // These reads share one try, so a throw partway through leaves the remaining
                    // capability flags false. The service wrapper then skips the device for those
                    // requests.
                    this._supportsSetBusyLight = this._device.IsBusylightSupported();
                    this.IsHookStateSupported = ((ICallControl)this._device).IsOffHookSupported();
                    this.IsSetRingerSupported = ((ICallControl)this._device).IsRingSupported();
                    this.IsUsbDevice = this._device.DeviceConnectionType == DeviceConnectionType.USB_DEVICE;

                    this.IsSetBusyLightSupported = this._device.IsBusylightSupported();

                    this.IsOffHook = false;
                    this.IsRinging = false;

                    Logger.Trace($"IsHookStateSupported: {this.IsHookStateSupported}");
                    Logger.Trace($"IsSetRingerSupported: {this.IsSetRingerSupported}");
                    Logger.Trace($"IsSetBusylightSupported: {this.IsSetBusyLightSupported}");
                    Logger.Trace($"IsDongleDevice: {this._device.IsDongleDevice}");
                    Logger.Trace($"DeviceConnectionType: {this._device.DeviceConnectionType}");
                    Logger.Trace($"IsUsbDevice: {this.IsUsbDevice}");

                    foreach (var pairedDevice in ((IBluetooth)_device).GetPairedList())
                    {
                        Logger.Trace($"Paired with: {pairedDevice.Name}, {pairedDevice.IsConnected}");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "Get supported parameters");
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Stricter than the service wrapper's pre-check: both a name and a non-zero product ID are
        /// required.
        /// </summary>
        internal bool IsValid()
        {
            if (string.IsNullOrEmpty(this.Name)) return false;

            return this._productId != 0;
        }

        internal void OnButtonInput(TranslatedButtonInputEventArgs eventArgs)
        {
            // Unlisted button IDs, and listed ones with no action, are ignored. Hook, reject, hold
            // and delete act on every event whatever Value is, while the digit, star and pound
            // keys act only on a press (Value true).
            switch (eventArgs.ButtonId)
            {
                case HidInputDef.HOOK://1
                    this.OnHookButtonPressed(eventArgs.Value);
                    
                    break;
                case HidInputDef.REJECT://9
                    this._deviceService.SendHardwareRejectCallEvent();
                    break;
                case HidInputDef.FLASH://3
                    Logger.Debug("Ignore flash button pressed");
                    break;
                case HidInputDef.DTMF_0: //14
                case HidInputDef.DTMF_1: //15
                case HidInputDef.DTMF_2: //16
                case HidInputDef.DTMF_3: //17
                case HidInputDef.DTMF_4: //18
                case HidInputDef.DTMF_5: //19
                case HidInputDef.DTMF_6: //20
                case HidInputDef.DTMF_7: //21
                case HidInputDef.DTMF_8: //22
                case HidInputDef.DTMF_9: //23
                    if (!eventArgs.Value) break; // do nothing if released

                    // With the values noted beside the cases, DTMF_3 (17) minus DTMF_0 (14) is 3,
                    // and '0' plus 3 gives the character '3'.
                    this.OnDtmfPadInput((char)((int)eventArgs.ButtonId - (int)HidInputDef.DTMF_0 + '0'));
                    break;
                case HidInputDef.DTMF_STAR: //24
                    if (!eventArgs.Value) break; // do nothing if released
                    this.OnDtmfPadInput('*');
                    break;
                case HidInputDef.DTMF_POUND: //25
                    if (!eventArgs.Value) break; // do nothing if released
                    this.OnDtmfPadInput('#');
                    break;
                case HidInputDef.DTMF_DEL: //26
                    this.OnDtmfPadClearInput();
                    break;
                case HidInputDef.HOLD: //5
                    // The HOLD button raises the redial event.
                    this._deviceService.SendHardwareRedialEvent();
                    break;
                case HidInputDef.MUTE: //2
                case HidInputDef.TRANSFER: //4
                case HidInputDef.VOLUP: //6
                case HidInputDef.VOLDOWN: //7
                case HidInputDef.PICKUP: //8
                case HidInputDef.LOG: //10
                case HidInputDef.AUTOANSWER: //11
                case HidInputDef.DTMF_A: //12
                case HidInputDef.DTMF_B: //13
                    break;
                default:
                    break;
            }
        }

        private void OnDtmfPadInput(char dtmfPadInput)
        {
            Logger.Trace($"Input: {dtmfPadInput}");
            // IsRinging is set only by SetRinger, so this follows the application's ringer request
            // rather than the device.
            if (this.IsRinging)
            {
                // the user presses a dtmf button while a call is incoming (ringing)
                this._collectedDialString = string.Empty;
                this._lastKeyInputTimeStamp = DateTime.MinValue;
                return;
            }

            // During a call each key is sent alone as a one-character DTMF string and nothing is
            // collected; the service wrapper drops it while the softphone is out of focus.
            if (this._isInCall)
            {
                var dtmfString = string.Empty;
                dtmfString += dtmfPadInput;
                this._deviceService.SendDialDtmfEvent(dtmfString);
                return;
            }
                
            // handle as new dial sequence
            var now = DateTime.Now;
            if (!string.IsNullOrEmpty(this._collectedDialString))
            {
                // Example: '1' at t=0 s and '2' at t=20 s leave a 20 second gap, which is over 15,
                // so the string becomes "2" instead of "12".
                var diff = now - this._lastKeyInputTimeStamp;
                if (diff.TotalSeconds > 15)
                {
                    Logger.Trace($"Clear cached dialstring {this._collectedDialString}, last received input is too old ({diff.TotalSeconds} seconds)");
                    this._collectedDialString = string.Empty;
                }
            }

            this._collectedDialString += dtmfPadInput;
            this._lastKeyInputTimeStamp = now;
        }

        private void OnDtmfPadClearInput()
        {
            Logger.Trace("");
            this._collectedDialString = string.Empty;
            this._lastKeyInputTimeStamp = DateTime.MinValue;
        }

        internal bool IsRinging { get; private set; }

        internal bool IsOffHook { get; private set; }

        internal bool IsBusyLightOn { get; private set; }

        internal bool IsHookStateSupported { get; private set; }

        internal bool IsSetBusyLightSupported { get; private set; }

        internal bool IsSetRingerSupported { get; private set; }

        internal bool IsDeviceRemoved { get; private set; }

        internal bool IsUsbDevice { get; private set; }

        internal int DeviceId { get; }

        internal string Name { get; } = string.Empty;

        /// <summary>
        /// Returns without an SDK call when neither the ringing state nor the caller changed.
        /// Otherwise it stores both, sets the ring, and when ringing with a name or a number, shows
        /// that contact. Example: two calls with (true, same number, same name) ring once, while a
        /// later call with a new number repeats SetRing(true) and updates the contact.
        /// </summary>
        internal void SetRinger(bool ringing, string number, string name)
        {
            try
            {
                if (this.IsDeviceRemoved) return;

                var newParty = this._talkingName != name || this._talkingNumber != number;

                if (this.IsRinging == ringing && !newParty) return;

                this._talkingName = name;
                this._talkingNumber = number;

                this.IsRinging = ringing;

                Logger.Info($"{ringing}, device id {this.DeviceId}");

                // ReSharper disable once SuspiciousTypeConversion.Global
                ((ICallControl)this._device).SetRing(ringing);

                if (!ringing) return;

                if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(number)) return;

                this._device.SetCurrentTalkContact(new ContactInfo { Name = name, Number = number });
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// An acknowledgement always reaches the SDK; otherwise the call is made only when the hook
        /// state or the caller changed. _isInCall follows application requests only, while
        /// IsOffHook is updated on every call that gets past the check.
        /// </summary>
        internal void SetHookState(bool hookState, bool isButtonInputAcknowledge, string number, string name)
        {
            try
            {
                if (this.IsDeviceRemoved) return;

                var hookStateChanged = hookState != this.IsOffHook;
                if (isButtonInputAcknowledge)
                {
                    Logger.Info($"Acknowledge YealinkHookState --> {hookState}, device id {this.DeviceId}");
                }
                else if (hookStateChanged)
                {
                    Logger.Info($"YealinkHookState --> {hookState}, device id {this.DeviceId}");
                    this._isInCall = hookState;
                }

                var newParty = this._talkingName != name || this._talkingNumber != number;

                if (!isButtonInputAcknowledge && !hookStateChanged && !newParty) return;

                this._talkingName = name;
                this._talkingNumber = number;

                this.IsOffHook = hookState;
                // ReSharper disable once SuspiciousTypeConversion.Global
                ((ICallControl)this._device).SetOffHook(hookState);

                if (!hookState) return;

                if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(number)) return;

                this._device.SetCurrentTalkContact(new ContactInfo { Name = name, Number = number });
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// IsOffHook is not changed here; it follows SetHookState. So a press that matches the
        /// state the application last set is ignored, and one that differs raises an event each
        /// time until the application sets the new state.
        /// </summary>
        private void OnHookButtonPressed(bool hookState)
        {
            Logger.Info($"YealinkHookState <-- {hookState}, device id {this.DeviceId}");
            var changed = hookState != this.IsOffHook;

            if (changed)
            {
                Logger.Info($"YealinkHookState changed: {this.IsOffHook} -> {hookState}, device id {this.DeviceId}");
            }

            if (!changed) return;

            if (hookState)
            {
                this.OnHookOffPressed();
            }
            else
            {
                this.OnHookOnPressed();
            }
        }

        private void OnHookOffPressed()
        {
            // Lifting the hook while ringing answers the call; otherwise it dials the collected
            // digits, if there are any.
            if (this.IsRinging)
            {
                Logger.Info($"SendHardwareHookEvent: HookOff, device id {this.DeviceId}");
                this._deviceService.SendHardwareHookOffEvent();
                return;
            }

            if (string.IsNullOrEmpty(this._collectedDialString)) return;

            var timeDiff = DateTime.Now - this._lastKeyInputTimeStamp;
            // A wider 30 second limit applies at hook-off than between digits. Example: last digit
            // at t=0 s and hook-off at t=31 s drops the string and sends nothing, while hook-off
            // at t=25 s dials it.
            if (timeDiff.TotalSeconds > 30)
            {
                Logger.Trace($"Clear cached dial string {this._collectedDialString}, last received input is too old ({timeDiff.TotalSeconds} seconds)");
                this._collectedDialString = string.Empty;
                return;
            }

            this._deviceService.SendDialPhoneNumberEvent(this._collectedDialString);
            this._collectedDialString = string.Empty;
        }

        private void OnHookOnPressed()
        {
            // Hook-on while ringing raises nothing.
            if (this.IsRinging) return;

            Logger.Info($"SendHardwareHookEvent: HookOn, device id {this.DeviceId}");
            this._deviceService.SendHardwareHookOnEvent();
        }

        internal void SetBusyLight(bool newBusyLightState)
        {
            try
            {
                // On means red flashing, otherwise off. IsBusyLightOn records the request before
                // the SDK call, so it stays set even if that call throws.
                if (!this._supportsSetBusyLight) return;

                if (this.IsDeviceRemoved) return;

                Logger.Trace($"Set busylight state: {newBusyLightState}, device id {this.DeviceId}");

                this.IsBusyLightOn = newBusyLightState;

                this._device.SetBusylightStatus(newBusyLightState ? UsbBusylight.USB_BUSYLIGHT_RED_FLASH : UsbBusylight.USB_BUSYLIGHT_OFF);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }
    }
}
