/*
 * Connects one Jabra device's call control to the owning device service. Ring and hook changes
 * from the application are pushed to the device. Device signals (hook switch, redial, recall,
 * keypad, reject) become service events. Keypad digits pressed on hook are collected and sent as a
 * number on recall or off hook. Off hook, each digit goes out as DTMF. The device call lock is
 * taken before ring or hook changes and released once the device is neither ringing nor off hook.
 */
using System;
using System.Threading.Tasks;
using Jabra.NET.Sdk.Core.Types;
using Jabra.NET.Sdk.Modules.CallControl;
using Jabra.NET.Sdk.Modules.CallControl.Signals;
using NLog;

namespace SolvaRia.Headsets.Headsets
{
	internal class JabraDeviceWrapper : IDisposable
	{
		private static readonly Logger Logger = SolvaRia.Utils.Utils.NLogConfigurator.GetLogger4CurrentClass();

		/// <summary>
		/// Set to null by Dispose, after which signals no longer reach the service and a disconnect
		/// no longer re-creates call control.
		/// </summary>
		private JabraDeviceServiceWrapper? _deviceService;
		private ICallControl? _callControl;
		private readonly IDevice _device;
		private string Name { get; } = string.Empty;
		private string DeviceId { get; } = string.Empty;
		/// <summary>
		/// True while this wrapper holds the device call lock, so LockAcquire can skip a second
		/// request.
		/// </summary>
		private bool LockSet { get; set; }
		/// <summary>
		/// Last ring state sent to the device; while true, keypad digits discard the collected
		/// number.
		/// </summary>
		private bool IsRinging { get; set; }
		/// <summary>
		/// Last hook state sent to the device; while true, each keypad digit is sent at once as
		/// DTMF instead of being collected.
		/// </summary>
		private bool IsOffHook { get; set; }
		private bool IsDeviceRemoved { get; set; }
		/// <summary>
		/// Digits collected while on hook, with the time of the last digit; DateTime.MinValue means
		/// nothing is collected.
		/// </summary>
		private string _collectedDialString = string.Empty;
		private DateTime _lastKeyInputTimeStamp = DateTime.MinValue;
		
		/// <summary>
		/// Call control is wired up before the identity is read, so a failure reading the device
		/// identity is only logged and leaves Name and DeviceId empty.
		/// </summary>
		internal JabraDeviceWrapper(JabraDeviceServiceWrapper deviceService, IDevice device, ICallControl callControl)
		{
			_device = device;
			_deviceService = deviceService;
			InitCallControl(callControl);
			
			try
			{
				DeviceId = device.Id.Id;
				Name = device.Name;
				var productId = device.ProductId;
				var type = device.Type;
				
				Logger.Trace($"Name: {Name}, Device ID: {DeviceId}, Product ID: {productId}, Device Type: {type}");
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
		}

		/// <summary>
		/// Stores the call control even when service or factory is missing, but subscribes to its
		/// signals only when both exist.
		/// </summary>
		private void InitCallControl(ICallControl callControl)
		{
			_callControl = callControl;

			if (_deviceService == null)
			{
				return;
			}

			if (_deviceService.CallControlFactory == null)
			{
				return;
			}

			// When the call control disconnects, a new one is created and passed back through this
			// method, so it gets its own subscriptions. That only happens if the factory still
			// supports the device and the wrapper is not disposed. The lock went with the old one.
			_callControl.OnDisconnect.Subscribe(async _ =>
			{
				LockSet = false;
				// Comparing with true treats a null service or factory the same as an unsupported
				// device.
				if (_deviceService?.CallControlFactory?.SupportsCallControl(_device) != true)
				{
					return;
				}

				var newCallControl = await _deviceService.CallControlFactory.CreateCallControl(_device);
				InitCallControl(newCallControl);
			});

			_callControl.DeviceSignals.Subscribe(callControlSignal =>
			{
				switch (callControlSignal.Type)
				{
					case SignalType.HookSwitch:
						OnHookButtonPressed(callControlSignal.Value);
						break;

					case SignalType.Last_Number_Redial:
						_deviceService?.SendHardwareRedialEvent();
						break;

					case SignalType.Recall:
						SendDialString();
						break;

					case SignalType.Phone_0:
					case SignalType.Phone_1:
					case SignalType.Phone_2:
					case SignalType.Phone_3:
					case SignalType.Phone_4:
					case SignalType.Phone_5:
					case SignalType.Phone_6:
					case SignalType.Phone_7:
					case SignalType.Phone_8:
					case SignalType.Phone_9:
						// Only signals with Value true add a digit, so one press and release adds
						// a single character.
						if (callControlSignal.Value)
						{
							// The signal type's numeric value minus 0xB0 plus '0' gives the
							// character; a type value of 0xB0 + 7 yields '7'.
							OnDtmfPadInput((char)((int)callControlSignal.Type - 0xB0 + '0'));
						}
						break;

					case SignalType.Phone_star:
						if (callControlSignal.Value)
						{
							OnDtmfPadInput('*');
						}
						break;

					case SignalType.Phone_hash:
						if (callControlSignal.Value)
						{
							OnDtmfPadInput('#');
						}
						break;

					case SignalType.RejectCall:
						_deviceService?.SendHardwareRejectCallEvent();
						break;
				}
			});
		}

		private void OnDtmfPadInput(char dtmfPadInput)
		{
			Logger.Trace($"Input: {dtmfPadInput}");
			if (_deviceService == null)
			{
				return;
			}

			// Digits pressed during an incoming ring are not kept and also wipe anything collected
			// before.
			if (IsRinging)
			{
				ClearDtmfPatInput();
				return;
			}

			if (IsOffHook)
			{
				var dtmfString = string.Empty;
				dtmfString += dtmfPadInput.ToString();
				_deviceService.SendDialDtmfEvent(dtmfString);
				return;
			}
			
			var now = DateTime.Now;
			// A gap over 15 seconds starts a new number: with "12" collected and the last key 20
			// seconds ago, pressing 3 leaves "3".
			if (!string.IsNullOrEmpty(_collectedDialString))
			{
				var delta = now - _lastKeyInputTimeStamp;
				if (delta.TotalSeconds > 15)
				{
					Logger.Trace($"Clear cached dial string {_collectedDialString}, last received input is too old ({delta.TotalSeconds} seconds)");
					ClearDtmfPatInput();
				}
			}
			
			_collectedDialString += dtmfPadInput.ToString();
			_lastKeyInputTimeStamp = now;
		}

		private void ClearDtmfPatInput()
		{
			Logger.Trace("");
			_collectedDialString = string.Empty;
			_lastKeyInputTimeStamp = DateTime.MinValue;
		}
		
		/// <summary>
		/// Does nothing if the state is unchanged. After ringing is switched off, the lock is
		/// released unless the device is off hook.
		/// </summary>
		internal async Task SetRinger(bool ringing)
		{
			try
			{
				if (IsDeviceRemoved)
				{
					return;
				}
				
				if (IsRinging == ringing)
				{
					return;
				}

				if (!await LockAcquire())
				{
					Logger.Trace("Could not lock device, could not set ringing state, device id " + DeviceId);
					return;
				}

				IsRinging = ringing;
				Logger.Info($"{ringing}, device id {DeviceId}");
				_callControl?.Ring(ringing);
				LockReleaseIfUnused();
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
		}

		/// <summary>
		/// Update the hook state (std telephony on/off hook, false/true)
		/// </summary>
		/// <param name="hookState">The hook state: false == on-hook, true == off-hook</param>
		/// <param name="isButtonInputAcknowledge">The device triggered this call (false: we want to update the external device state)</param>
		internal async Task SetHookState(bool hookState, bool isButtonInputAcknowledge)
		{
			try
			{
				if (IsDeviceRemoved)
				{
					return;
				}

				// Button acknowledgements go on even when the state is unchanged, so the device is
				// sent OffHook again. Requests from the application go on only when the state
				// changes.
				var isChangeRequest = hookState != IsOffHook;
				if (isButtonInputAcknowledge)
				{
					// Button pressed on device, someone wants to change the hook state
					Logger.Info($"Acknowledge JabraHookState --> {hookState}, device id {DeviceId}");
				}
				else if (isChangeRequest)
				{
					// Someone wants to change the state
					Logger.Info($"JabraHookState --> {hookState}, device id {DeviceId}");
				}
				else
				{
					return;
				}

				if (!await LockAcquire())
				{
					Logger.Trace("Could not lock device, could not set hook state, device id " + DeviceId);
					return;
				}

				IsOffHook = hookState;
				_callControl?.OffHook(hookState);
				LockReleaseIfUnused();
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
		}

		/// <summary>
		/// Runs on the thread pool so the signal callback returns at once. The change check uses
		/// IsOffHook before SetHookState updates it, so an echo of a state already set raises no
		/// second service event.
		/// </summary>
		private void OnHookButtonPressed(bool hookState)
		{
			_ = Task.Run(async () =>
			{
				Logger.Info($"JabraHookState <-- {hookState}, device id {DeviceId}");
				var isNewHookState = hookState != IsOffHook;
				if (isNewHookState)
				{
					Logger.Info($"JabraHookState changed: {IsOffHook} -> {hookState}, device id {DeviceId}");
				}

				await SetHookState(hookState, true);
				if (!isNewHookState)
				{
					// It's an acknowledge of a hook state change for which we already propagated an event to the communication adapter
					return;
				}

				if (hookState) // Off Hook
				{
					OnHookOffPressed();
				}
				else // On Hook
				{
					OnHookOnPressed();
				}
			});
		}

		/// <summary>
		/// Going off hook while ringing accepts the call; otherwise any collected number is
		/// dialled.
		/// </summary>
		private void OnHookOffPressed()
		{
			if (IsRinging) // Incomming call, need to accecpt it
			{
				Logger.Info("SendHardwareHookEvent: HookOff, device id " + DeviceId);
				_deviceService?.SendHardwareHookOffEvent();
				return;
			}

			SendDialString();
		}

		/// <summary>
		/// The number is sent only if the last digit is at most 30 seconds old. The collected
		/// digits are cleared in both cases.
		/// </summary>
		private void SendDialString()
		{
			if (string.IsNullOrEmpty(_collectedDialString))
			{
				return;
			}

			var now = DateTime.Now;
			var delta = now - _lastKeyInputTimeStamp;
			if (delta.TotalSeconds > 30)
			{
				Logger.Trace($"Clear cached dial string {_collectedDialString}, last received input is too old ({delta.TotalSeconds} seconds)");
				ClearDtmfPatInput();
				return;
			}

			_deviceService?.SendDialPhoneNumberEvent(_collectedDialString);
			ClearDtmfPatInput();
		}

		/// <summary>
		/// Going on hook while ringing raises nothing.
		/// </summary>
		private void OnHookOnPressed()
		{
			if (IsRinging)
			{
				return;
			}

			Logger.Info("SendHardwareHookEvent: HookOn, device id " + DeviceId);
			_deviceService?.SendHardwareHookOnEvent();
		}

		/// <summary>
		/// Returns true without a new request when the lock is already held. Exceptions are logged
		/// and give false.
		/// </summary>
		private async Task<bool> LockAcquire()
		{
			try
			{
				if (IsDeviceRemoved)
				{
					return false;
				}

				if (LockSet)
				{
					return true;
				}

				if (_callControl == null)
				{
					return false;
				}
				
				LockSet = await _callControl?.TakeCallLock();
				if (!LockSet)
				{
					Logger.Warn("Could not lock device " + DeviceId);
					return false;
				}
				
				Logger.Info("Locked device " + DeviceId);
				return true;
			}
			catch (Exception ex)
			{
				Logger.Error(ex, "Could not lock device " + DeviceId);
				return false;
			}
		}

		/// <summary>
		/// Keeps the lock while ringing or off hook, so it is held for the whole call and dropped
		/// by the call that returns the device to idle.
		/// </summary>
		private void LockReleaseIfUnused()
		{
			try
			{
				if (IsDeviceRemoved)
				{
					return;
				}

				if (!LockSet)
				{
					return;
				}

				if (IsRinging || IsOffHook)
				{
					return;
				}

			 	_callControl?.ReleaseCallLock();
				LockSet = false;
				Logger.Info("Unlocked device " + DeviceId);
			}
			catch (Exception ex)
			{
				Logger.Error(ex, "Could not unlock device " + DeviceId);
			}
		}

		/// <summary>
		/// Releases the lock only if the device is idle, then detaches the service.
		/// </summary>
		public void Dispose()
		{
			LockReleaseIfUnused();
			_deviceService = null;
		}
	}
}
