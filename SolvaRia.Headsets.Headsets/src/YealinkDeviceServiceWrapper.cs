/*
 * Bridges the Yealink USB SDK to the rest of the headset layer. A queued background step creates
 * the SDK's device and integration services, and each valid connected device is kept in a
 * dictionary keyed by DeviceId. Outgoing requests (ringer, hook state, busy light, softphone
 * ready) and incoming translated button presses are enqueued as delegates on the base AsyncQueue,
 * and each runs inside Task.Run, with the device dictionary locked while it is read or changed.
 * Per-device wrappers call back into the Send... methods, which raise this class's events to
 * subscribers. Dispose detaches the SDK handlers and tears both services down.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using YealinkUsbSDK;
using PolyHeadsetDialPhoneNumberHandler = SolvaRia.Headsets.Headsets.PolyHeadsetWrapper.PolyHeadsetDialPhoneNumberHandler;
using SolvaRia.Utils.Utils;

namespace SolvaRia.Headsets.Headsets
{
    internal class YealinkDeviceServiceWrapper : AsyncQueue<Func<Task>>, IDisposable
    {
        private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

        /// <summary>
        /// Wrappers for accepted devices, keyed by the SDK DeviceId. Every read and write locks
        /// this dictionary, because both SDK event handlers and queued Task.Run work reach it.
        /// </summary>
        private readonly Dictionary<int, YealinkDeviceWrapper> _knownDevices = new();
        /// <summary>
        /// Client identifier passed, together with the application name, when connecting to the
        /// Yealink connecter.
        /// </summary>
        private readonly string _guid = "9383d20f-7dd7-4904-9c7b-fe34d774984d";

        private IDeviceService _deviceService;
        private IIntegrationService _integrationService;

        /// <summary>
        /// Starts true, so DTMF is forwarded until the integration service reports focus; it is
        /// updated during initialization and by the focus-change event, and only SendDialDtmfEvent
        /// reads it.
        /// </summary>
        private bool _isSoftPhoneInFocus = true;
        /// <summary>
        /// Last ready value sent to the integration service. Starting false matches the
        /// SetSoftphoneReady(false) sent during initialization, so a later request for false is
        /// skipped.
        /// </summary>
        private bool _isSoftPhoneReady;
        /// <summary>
        /// Set once the initialization step has run, whether or not the services were created.
        /// SetRinger and SetSoftPhoneReady use it to tell "not created yet" (queue the request)
        /// from "never created" (drop it).
        /// </summary>
        private volatile bool _initialized;
        private volatile bool _isDisposed;

        internal YealinkDeviceServiceWrapper(string applicationName)
        {
            // Queueing starts before the first Enqueue, so initialization is the first queued item
            // and every later request is enqueued after it.
            base.BeginQueueing();
            Enqueue(() => this.InitializeAsync(applicationName));
        }

        private async Task InitializeAsync(string applicationName)
        {
            // SDK setup runs on the thread pool. _initialized is set only after it finishes,
            // including when it returns early or throws, since both exceptions are caught inside.
            await Task.Run(() =>
            {
                try
                {
                    // Dispose may run before this queued item; the services are then not created.
                    if (this._isDisposed) return;

                    ServiceFactory serviceFactory = new();
                    serviceFactory.SetAppId("YOUR_YEALINK_APP_ID");

                    this._deviceService = serviceFactory.CreateDeviceService();
                    this._integrationService = serviceFactory.CreateIntegrationService();
                    Logger.Info("Yealink SDK: " + this._deviceService.SdkVersion);
                    this._deviceService.FirstScanDone += this.OnFirstScanDone;
                    this._deviceService.DeviceRemoved += this.OnDeviceRemoved;
                    this._deviceService.DeviceAdded += this.OnDeviceAdded;
                    this._deviceService.RawButtonInput += this.OnRawButtonInput;
                    this._deviceService.TranslatedButtonInput += this.OnTranslatedButtonInput;
                    this._deviceService.SetStdHIDEventsFromYealinkDevices(false);

                    this._deviceService.SoftPhoneFocusChangeInput += this.OnSoftPhoneFocusChangeInput;

                    try
                    {
                        // The local copy keeps Dispose from nulling the field between this check
                        // and the calls below.
                        var intService = this._integrationService;
                        if (intService == null) return;

                        Logger.Trace("Integration service: Connect client and set client state");

                        intService.ConnectToYealinkConnecter(_guid, applicationName);
                        intService.SetSoftphoneReady(false);
                        _isSoftPhoneInFocus = intService.IsSoftphoneInFocus();
                        Logger.Trace($"Softphone in focus: {_isSoftPhoneInFocus}");

                        Logger.Trace("Integration service: Connect client and set client state done");
                    }
                    catch (Exception e)
                    {
                        // A failure here leaves the device service in place, so device handling
                        // still works without the integration service.
                        Logger.Error(e, "Yealink integration service");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }

            });

            this._initialized = true;
        }

        private void OnSoftPhoneFocusChangeInput(object sender, SoftPhoneFocusChangeEventArgs e)
        {
            _isSoftPhoneInFocus = e.FocusChange;
            Logger.Trace($"Softphone in focus changed: {_isSoftPhoneInFocus}");
        }

        public override void Dispose()
        {
            this._isDisposed = true;
            try
            {
                // The field is cleared before disconnecting, so SetSoftPhoneReady and queued work
                // that read it afterwards see null and return. Disconnect errors are swallowed so
                // the device teardown still runs.
                var service = this._integrationService;
                this._integrationService = null;
                service?.DisconnectFromYealinkConnecter();
            }
            catch (Exception) { }

            try
            {
                // When the device service never got created this return skips its teardown, and
                // the queue is still disposed in the finally block.
                if (this._deviceService == null) return;

                // Handlers are detached before Uninitialize and the field is nulled afterwards;
                // queued work and the Set... request methods check the field for null and then do
                // nothing.
                this._deviceService.FirstScanDone -= this.OnFirstScanDone;
                this._deviceService.DeviceAdded -= this.OnDeviceAdded;
                this._deviceService.DeviceRemoved -= this.OnDeviceRemoved;
                this._deviceService.RawButtonInput -= this.OnRawButtonInput;
                this._deviceService.TranslatedButtonInput -= this.OnTranslatedButtonInput;
                this._deviceService.SoftPhoneFocusChangeInput -= this.OnSoftPhoneFocusChangeInput;

                this._deviceService.Uninitialize();
                this._deviceService = null;
            }
            catch (Exception) { }
            finally
            {
                base.Dispose();
            }
        }

        private void OnFirstScanDone(object sender, EventArgs eventArgs)
        {
            // first scan to add already connected devices
            Logger.Trace("Enumerate devices");

            try
            {
                // Dispose may have cleared the service by the time this event is handled.
                if (this._deviceService == null) return;

                var devices = this._deviceService.GetAllAvailableDevices();

                // AddDevice skips ids it already knows, so a device that is also reported through
                // DeviceAdded is kept only once.
                foreach (IDevice device in devices)
                {
                    this.AddDevice(device);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            Logger.Trace("Done");
        }

        private void OnDeviceAdded(object sender, DeviceAddedEventArgs eventArgs)
        {
            this.AddDevice(eventArgs.Device);
        }

        /// <summary>
        /// Accepts a device only if it has a product ID or a name, its DeviceId is new and the
        /// wrapper's IsValid check passes. Example: product ID 0 with an empty name is skipped
        /// before any wrapper is made, while a name with product ID 0 passes here and is then
        /// rejected by IsValid. The wrapper is built inside the lock, so its constructor's SDK
        /// calls also run under it.
        /// </summary>
        private void AddDevice(IDevice device)
        {
            try
            {
                if (device == null) return;

                lock (this._knownDevices)
                {
                    var key = device.DeviceId;
                    // Errors while reading these properties are only logged; the device still goes
                    // on to the duplicate and IsValid checks.
                    try
                    {
                        var productId = device.ProductId;
                        var name = device.Name;
                        if (productId == 0 && string.IsNullOrEmpty(name))
                        {
                            Logger.Trace($"Ignore device with DeviceId {key}, Name: {name}, Product ID: {productId}");
                            return;
                        }

                        Logger.Info($"DeviceId: {key}, Name: {name}, Product ID: {productId}");
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, $"Key: {key}");
                    }

                    if (this._knownDevices.ContainsKey(key))
                    {
                        Logger.Trace($"Device already known, ignore: {key}");
                        return;
                    }

                    YealinkDeviceWrapper wrapper = new(device, this);

                    if (!wrapper.IsValid())
                    {
                        Logger.Trace($"Device not valid, ignore: {key}");
                        return;
                    }

                    this._knownDevices.Add(key, wrapper);

                    this.AnyDeviceConnected = this._knownDevices.Count > 0;
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        private void OnDeviceRemoved(object sender, DeviceRemovedEventArgs eventArgs)
        {
            Logger.Trace("");
            try
            {
                var key = eventArgs.DeviceId;

                Logger.Trace($"DeviceId: {eventArgs.DeviceId}");

                lock (this._knownDevices)
                {
                    if (!this._knownDevices.ContainsKey(key)) return;

                    if (!this._knownDevices.TryGetValue(eventArgs.DeviceId, out var wrapper)) return;

                    // Only the dictionary entry is removed and the wrapper gets no notice; queued
                    // button input for this id is afterwards ignored by
                    // HandleOnTranslatedButtonInputAsync.
                    this._knownDevices.Remove(key);
                    Logger.Info($"DeviceId: {eventArgs.DeviceId}, Name: {wrapper.Name}");

                    this.AnyDeviceConnected = this._knownDevices.Count > 0;
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Raw input is only logged; button handling uses the translated event instead.
        /// </summary>
        private void OnRawButtonInput(object sender, RawButtonInputEventArgs eventArgs)
        {
            Logger.Trace($"DeviceId: {eventArgs.DeviceId}, UsagePage: {eventArgs.UsagePage}, Usage: {eventArgs.Usage}, Value: {eventArgs.Value}");
        }

        private void OnTranslatedButtonInput(object sender, TranslatedButtonInputEventArgs eventArgs)
        {
            // The SDK event becomes queued work, so button handling goes through the same queue as
            // the outgoing device requests.
            this.Enqueue(() => this.HandleOnTranslatedButtonInputAsync(sender, eventArgs));
        }

        private async Task HandleOnTranslatedButtonInputAsync(object sender, TranslatedButtonInputEventArgs eventArgs)
        {
            await Task.Run(() =>
            {
                // The wrapper's handler runs inside this lock. Subscribers to HookOffPressed,
                // HookOnPressed, RedialPressed, RejectCallPressed, DialPhoneNumber and DialDtmf
                // are therefore called while _knownDevices is locked.
                lock (this._knownDevices)
                {
                    if (!this._knownDevices.TryGetValue(eventArgs.DeviceId, out var wrapper))
                    {
                        Logger.Trace($"Ignore event from DeviceId: {eventArgs.DeviceId}");
                        return;
                    }

                    Logger.Trace($"DeviceId: {eventArgs.DeviceId}, ButtonId: {eventArgs.ButtonId}, Value: {eventArgs.Value}");
                    wrapper.OnButtonInput(eventArgs);
                }
            });
        }

        /// <summary>
        /// Set synchronously by SetRinger before its queued work runs, so it reflects the last
        /// request rather than the device's state.
        /// </summary>
        internal bool IsRinging { get; private set; }

        /// <summary>
        /// Recomputed under the lock each time a device is added or removed.
        /// </summary>
        internal bool AnyDeviceConnected { get; private set; }

        internal event EventHandler HookOffPressed;
        internal void SendHardwareHookOffEvent()
        {
            this.HookOffPressed?.Invoke(this, EventArgs.Empty);
        }

        internal event EventHandler HookOnPressed;
        internal void SendHardwareHookOnEvent()
        {
            this.HookOnPressed?.Invoke(this, EventArgs.Empty);
        }

        internal event EventHandler RedialPressed;
        internal void SendHardwareRedialEvent()
        {
            this.RedialPressed?.Invoke(this, EventArgs.Empty);
        }

        internal event EventHandler RejectCallPressed;
        internal void SendHardwareRejectCallEvent()
        {
            this.RejectCallPressed?.Invoke(this, EventArgs.Empty);
        }

        internal event PolyHeadsetDialPhoneNumberHandler DialPhoneNumber;
        internal event PolyHeadsetDialPhoneNumberHandler DialDtmf;

        internal void SendDialDtmfEvent(string dtmfString)
        {
            // DTMF from the headset is dropped while the softphone is reported out of focus.
            if (!_isSoftPhoneInFocus) return;

            this.DialDtmf?.Invoke(dtmfString);
        }

        internal void SendDialPhoneNumberEvent(string phoneNumber)
        {
            this.DialPhoneNumber?.Invoke(phoneNumber);
        }

        /// <summary>
        /// Before initialization has run, the request is queued even though the service is still
        /// null, and the queued step checks again. After initialization with no device service, the
        /// request is dropped without changing IsRinging.
        /// </summary>
        internal void SetRinger(bool ringing, string number, string name)
        {
            var service = this._deviceService;
            if (service == null && this._initialized) return;

            this.IsRinging = ringing;

            this.Enqueue(() => this.SetRingerAsync(ringing, number, name));
        }

        private async Task SetRingerAsync(bool ringing, string number, string name)
        {
            await Task.Run(() =>
            {
                var service = this._deviceService;
                if (service == null) return;

                lock (this._knownDevices)
                {
                    // Only USB-connected devices that report ring support are driven, and each
                    // wrapper skips the SDK call when nothing changed.
                    foreach (var wrapper in this._knownDevices.Values)
                    {
                        if (!wrapper.IsUsbDevice) continue;

                        if (!wrapper.IsSetRingerSupported) continue;

                        wrapper.SetRinger(ringing, number, name);
                    }
                }
            });
        }

        internal void SetHookState(bool hookState, string number, string name)
        {
            var service = this._deviceService;
            // Unlike SetRinger, this checks only the service, so a hook state set before
            // initialization has created the service is dropped.
            if (service == null) return;

            this.Enqueue(() => this.SetHookStateAsync(hookState, number, name));
        }

        private async Task SetHookStateAsync(bool hookState, string number, string name)
        {
            await Task.Run(() =>
            {
                var service = this._deviceService;
                if (service == null) return;

                lock (this._knownDevices)
                {
                    foreach (var wrapper in this._knownDevices.Values)
                    {
                        if (!wrapper.IsUsbDevice) continue;

                        if (!wrapper.IsHookStateSupported) continue;

                        // False marks this as an application request rather than an
                        // acknowledgement of a button press, so the wrapper calls the SDK only
                        // when the hook state or the caller changed.
                        wrapper.SetHookState(hookState, false, number, name);
                    }
                }
            });
        }

        internal void SetHeadsetBusyLight(bool busyLightOn)
        {
            var service = this._deviceService;
            if (service == null) return;

            this.Enqueue(() => this.SetHeadsetBusyLightAsync(busyLightOn));
        }

        private async Task SetHeadsetBusyLightAsync(bool busyLightOn)
        {
            await Task.Run(() =>
            {
                var service = this._deviceService;
                if (service == null) return;

                lock (this._knownDevices)
                {
                    foreach (var wrapper in this._knownDevices.Values)
                    {
                        if (!wrapper.IsUsbDevice) continue;

                        // Busy-light support is checked here and again inside the wrapper itself.
                        if (!wrapper.IsSetBusyLightSupported) continue;

                        wrapper.SetBusyLight(busyLightOn);
                    }
                }
            });
        }

        internal void SetSoftPhoneReady(bool isReady)
        {
            var intService = this._integrationService;
            // Same rule as SetRinger: the request is queued before initialization has run, and
            // dropped after it when no integration service exists.
            if (intService == null && this._initialized) return;

            this.Enqueue(() => this.SetSoftPhoneReadyAsync(isReady));
        }

        private async Task SetSoftPhoneReadyAsync(bool isReady)
        {
            await Task.Run(() =>
            {
                try
                {
                    var intService = this._integrationService;
                    if (intService == null) return;

                    // Repeated requests with the same value are not forwarded. The cache is set
                    // after the SDK call, so if that call throws, the same value is retried
                    // later.
                    if (this._isSoftPhoneReady == isReady) return;

                    Logger.Trace("Integration service: Set softphone ready: " + isReady);
                    intService.SetSoftphoneReady(isReady);

                    this._isSoftPhoneReady = isReady;
                }
                catch (Exception e)
                {
                    Logger.Error(e, "Yealink integration service");
                }
            });
        }
        
        /// <summary>
        /// The base queue hands each enqueued delegate here. Awaiting it means an item's handling
        /// finishes only when its Task.Run work has finished.
        /// </summary>
        protected override async Task HandleQueuedObjectAsync(Func<Task> queuedObject)
        {
            await queuedObject.Invoke();
        }
    }
}
