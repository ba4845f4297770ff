/*
 * Runs the Jabra SDK behind a work queue. Construction queues SDK startup, and later ringer and
 * hook requests are queued the same way; each item is an async function that
 * HandleQueuedObjectAsync awaits. Once the SDK is running, device-added events build a
 * JabraDeviceWrapper for each device that supports call control and keep it in a dictionary keyed
 * by device id, while device-removed events dispose and drop it, and AnyDeviceConnected follows
 * the dictionary. The Send* methods turn hardware actions into the events HeadsetWrapper listens
 * to.
 */
using System;
using System.Collections.Concurrent;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Jabra.NET.Sdk.Core;
using Jabra.NET.Sdk.Core.Types;
using Jabra.NET.Sdk.Modules.CallControl;
using NLog;
using Task = System.Threading.Tasks.Task;
using SolvaRia.Utils.Utils;
using Logger = NLog.Logger;

namespace SolvaRia.Headsets.Headsets
{
	internal class JabraDeviceServiceWrapper : AsyncQueue<Func<Task>>
	{
		#region Logging declaration

		private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

		#endregion

        #region Private Fields

        private IApi _jabraApi;
        private const string PartnerKey = "YOUR-JABRA-PARTNER-KEY";
        /// <summary>
        /// Device wrappers keyed by the SDK's device id string. Only devices with call control are
        /// added, and SetRinger and SetHookState fan out over its values.
        /// </summary>
        private readonly ConcurrentDictionary<string, JabraDeviceWrapper> _knownDevices = new ConcurrentDictionary<string, JabraDeviceWrapper>();
        private IDisposable _logSubscription;
        private IDisposable _deviceAddedSubscription;
        private IDisposable _deviceRemovedSubscription;
        /// <summary>
        /// Volatile because Dispose sets it on the caller's thread while the thread-pool task in
        /// InitializeAsync reads it.
        /// </summary>
        private volatile bool _isDisposed;

		#endregion

		#region Internal Externals

		internal event EventHandler HookOffPressed;
		internal event EventHandler HookOnPressed;
		internal event EventHandler RedialPressed;
		internal event EventHandler RejectCallPressed;
		/// <summary>
		/// Uses the Poly wrapper's delegate type so HeadsetWrapper can attach the same digit
		/// handlers to both vendors.
		/// </summary>
		internal event PolyHeadsetWrapper.PolyHeadsetDialPhoneNumberHandler DialPhoneNumber;
		internal event PolyHeadsetWrapper.PolyHeadsetDialPhoneNumberHandler DialDtmf;

		#endregion

		#region Internal Properties

		/// <summary>
		/// Set only by the device added and removed handlers, so it stays false until the SDK has
		/// started and reported a call-control device.
		/// </summary>
		internal bool AnyDeviceConnected { get; private set; }

        /// <summary>
        /// Null until InitializeAsync succeeds; OnDeviceAdded ignores devices while it is null.
        /// </summary>
        internal CallControlFactory CallControlFactory { get; private set; }
        
        #endregion


        #region Construction / Destruction

        internal JabraDeviceServiceWrapper(string applicationName)
        {
            // Queueing is started before SDK startup is enqueued, making initialization the first
            // queued item.
            BeginQueueing();
			Enqueue(()=> InitializeAsync(applicationName));
        }



        private async Task InitializeAsync(string applicationName)
        {
			await Task.Run(() =>
            {
                try
                {
                    // Dispose may run before this queued item; the SDK is then not initialized.
                    if (_isDisposed)
                        return;
                    // The second Config argument is the application name with spaces replaced by
                    // hyphens, e.g. "Soft Phone" becomes "Soft-Phone"; the third argument keeps
                    // the name unchanged.
                    _jabraApi = Init.InitSdk(new Config(PartnerKey, applicationName.Replace(" ", "-"), applicationName));
                    CallControlFactory = new CallControlFactory(_jabraApi);
                    Logger.Info($"Jabra SDK {_jabraApi.GetSdkVersion()}");
                    _logSubscription = _jabraApi.LogEvents.Subscribe(JabraLog);
                    // Each added device is handled on its own thread-pool task outside the queue.
                    // Several devices can therefore be set up at once and race, which the TryAdd
                    // check in OnDeviceAdded handles. Removals run directly on the SDK
                    // notification.
                    _deviceAddedSubscription = _jabraApi.DeviceAdded.Subscribe(device=> Task.Run(async ()=>await OnDeviceAdded(device)));
                    _deviceRemovedSubscription = _jabraApi.DeviceRemoved.Subscribe(OnDeviceRemoved);
                }
                catch (Exception exception)
                {
                    // Fields set before the failure stay in place. If the failure comes before
                    // CallControlFactory is assigned, no device will ever be added.
                    Logger.Error(exception);
                }
            });
        }

        /// <summary>
        /// Maps the four SDK levels onto NLog levels and drops any other level or an empty message.
        /// Exceptions are swallowed so logging never throws back into the SDK's event stream.
        /// </summary>
        private static void JabraLog(LogEvent logEvent)
        {
            try
            {
                var message = logEvent.Message;
                NLog.LogLevel level = logEvent.Level switch
                {
                    Jabra.NET.Sdk.Core.Types.LogLevel.Error => NLog.LogLevel.Error,
                    Jabra.NET.Sdk.Core.Types.LogLevel.Warning => NLog.LogLevel.Warn,
                    Jabra.NET.Sdk.Core.Types.LogLevel.Information => NLog.LogLevel.Info,
                    Jabra.NET.Sdk.Core.Types.LogLevel.Debug => NLog.LogLevel.Debug,
                    _ => null
                };
                if (level == null)
                    return; //ignore
                if (string.IsNullOrEmpty(message))
                    return; //ignore
                Logger.Log(level,"Jabra SDK: "+message);
            }
            catch (Exception)
            {
                //ignore
            }
        }

        private async Task OnDeviceAdded(IDevice device)
        {
            try
            {
                if (device == null)
                    return;
                // This id string is the dictionary key; a second add event for the same id returns
                // at the ContainsKey check below.
                var id = device.Id.Id;

                try
                {
	                Logger.Info($"DeviceId: {id}, Name: {device.Name ?? string.Empty}, Product ID: {device.ProductId}, Serial: {device.SerialNumber ?? string.Empty}");
                }
                catch (Exception)
                {
                    // Reading name, product id or serial can throw; this fallback still traces the
                    // id and processing continues.
                    Logger.Trace($"Key: {id}");
                }

                if (_knownDevices.ContainsKey(id))
                    return; //Device already known

                if (CallControlFactory is not {})
                    return; //no call control factory

                if (!CallControlFactory.SupportsCallControl(device))
                    return; //device does not support call control

                // While this await is pending, another add for the same id can pass the
                // ContainsKey check. TryAdd below then fails, and the extra wrapper is disposed
                // instead of kept.
                var callControl = await CallControlFactory.CreateCallControl(device);

                var deviceWrapper = new JabraDeviceWrapper(this, device, callControl);
                if (!_knownDevices.TryAdd(id, deviceWrapper))
                    deviceWrapper.Dispose();

                AnyDeviceConnected = !_knownDevices.IsEmpty;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        private  void OnDeviceRemoved(IDevice device)
        {
            try
            {
                var id = device.Id.Id;
                try
                {
	                Logger.Info($"DeviceId: {id}, Name: {device.Name ?? string.Empty}, Product ID: {device.ProductId}, Serial: {device.SerialNumber ?? string.Empty}");
                }
                catch (Exception)
                {
                    Logger.Trace($"Key: {id}");
                }

                // Devices that were never added, such as those without call control, return here.
                if (!_knownDevices.ContainsKey(id))
                    return; //ignore device w/o supports call control

                // The removed wrapper is disposed only if this call actually took it out of the
                // dictionary.
                if (_knownDevices.TryRemove(id, out var removedWrapper))
                    removedWrapper.Dispose();

                AnyDeviceConnected = _knownDevices.Count != 0;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// HeadsetWrapper maps HookOffPressed to AnswerCall, HookOnPressed to EndCall,
        /// RedialPressed to Redial and RejectCallPressed to RejectCall.
        /// </summary>
        internal void SendHardwareHookOffEvent()
        {
            HookOffPressed?.Invoke(this, EventArgs.Empty);
        }

        internal void SendHardwareHookOnEvent()
        {
            HookOnPressed?.Invoke(this, EventArgs.Empty);
        }

        internal void SendHardwareRedialEvent()
        {
            RedialPressed?.Invoke(this, EventArgs.Empty);
        }

        internal void SendHardwareRejectCallEvent()
        {
            RejectCallPressed?.Invoke(this, EventArgs.Empty);
        }

        internal void SendDialDtmfEvent(string dtmfString)
        {
            DialDtmf?.Invoke(dtmfString);
        }

        internal void SendDialPhoneNumberEvent(string phoneNumber)
        {
            DialPhoneNumber?.Invoke(phoneNumber);
        }

        /// <summary>
        /// Only enqueues the request. The value reaches devices when the queue runs it, and devices
        /// added after that do not receive it.
        /// </summary>
        internal void SetRinger(bool ringing)
        {
	        Enqueue(()=> SetRingerAsync(ringing));
        }

        /// <summary>
        /// Devices are updated one at a time, each awaited before the next.
        /// </summary>
        private async Task SetRingerAsync(bool ringing)
        {
	        await Task.Run(async () =>
	        {
		        foreach (JabraDeviceWrapper jabraDeviceWrapper in _knownDevices.Values)
			        await jabraDeviceWrapper.SetRinger(ringing);
	        });
        }

        internal void SetHookState(bool hookState)
        { 
	        Enqueue(()=> SetHookStateAsync(hookState));
        }
        /// <summary>
        /// Passes false as the second argument to every device, in the same one-at-a-time order as
        /// the ringer.
        /// </summary>
        private async Task SetHookStateAsync(bool hookState)
        {
	        await Task.Run(async () =>
	        {
		        foreach (JabraDeviceWrapper jabraDeviceWrapper in _knownDevices.Values)
			        await jabraDeviceWrapper.SetHookState(hookState,false);
	        });
        }

        protected override async Task HandleQueuedObjectAsync(Func<Task> queuedObject)
        {
            await queuedObject();
        }

        /// <summary>
        /// The flag is set first, so an InitializeAsync that is still queued returns without
        /// starting the SDK. Subscriptions may be null if startup never ran. Device wrappers are
        /// disposed but stay in the dictionary.
        /// </summary>
        public override void Dispose()
        {
            _isDisposed = true;
            _logSubscription?.Dispose();
            _deviceAddedSubscription?.Dispose();
            _deviceRemovedSubscription?.Dispose();
            foreach (JabraDeviceWrapper jabraDeviceWrapper in _knownDevices.Values)
                jabraDeviceWrapper.Dispose();
            base.Dispose();
        }

		#endregion

	}
}
