/*
 * Drives every enabled headset vendor from one call-state model and turns their button presses
 * back into HeadsetAction events. The constructor starts only the vendor wrappers switched on in
 * SupportedHeadsets. SetIdle, SetRinging and SetConnected store the state and call id, then
 * HandleHeadsetDevices pushes that state to Jabra, Yealink, EPOS, Poly and the cached HID handsets
 * in that order, skipping each one that is absent or not connected. Button and dial events from
 * any vendor land in the shared On* handlers, which raise HeadsetAction with the stored call id.
 * Dispose releases everything, and RefreshHidDevices rebuilds the HID part, both detaching
 * handlers before release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using SolvaRia.Headsets.Headsets.HidWrapper;
using SolvaRia.Headsets.Headsets.HidWrapper.Devices;
using SolvaRia.Headsets.Interfaces;
using SolvaRia.Utils.Utils;

namespace SolvaRia.Headsets.Headsets
{
	public class HeadsetWrapper : IHeadsets, IDisposable
	{
		#region Logging declaration

		private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

		#endregion

		#region Private Fields

		/// <summary>
		/// Call id reported with answer, end, reject and DTMF actions. It starts at -1 and is
		/// overwritten by every SetAudioState, so after SetIdle it is 0, not -1.
		/// </summary>
		private int _pjCallId=-1;
		private JabraDeviceServiceWrapper _jabraDeviceServiceWrapper;
		private YealinkDeviceServiceWrapper _yealinkDeviceServiceWrapper;
		private EposHeadsetWrapper _eposHeadsetWrapper;
		private PolyHeadsetWrapper _polyHeadsetWrapper;
		/// <summary>
		/// Handsets found by the last HID search. It stays empty unless Gigaset support was enabled
		/// or RefreshHidDevices ran, and HandleGigasetDevices does nothing while it is empty.
		/// </summary>
		private List<HidDevice> _cachedHandsetDevices = new List<HidDevice>();
		/// <summary>
		/// Last state passed to SetAudioState; SetDnD pushes a DND change to devices only while
		/// this is Idle.
		/// </summary>
		private HeadsetAudioState _headsetAudioState;
		/// <summary>
		/// Do-not-disturb flag; only the Yealink busy light uses it, and only in the Idle branch.
		/// </summary>
		private bool _isTelephonyOrXmppDnd;

		#endregion


        #region Public Externals

		/// <summary>
		/// Raised with the action, the call id (-1 for dialing a number and for redial) and the
		/// dialed digits or an empty string.
		/// </summary>
		public event IHeadsets.HeadsetActionHandler HeadsetAction;

		#endregion

		#region Construction

		/// <summary>
		/// A null supportedHeadsets falls back to a default SupportedHeadsets instance, whose flags
		/// then decide which vendors start.
		/// </summary>
		public HeadsetWrapper(string applicationName, string softPhoneNameEpos, SupportedHeadsets supportedHeadsets = null)
		{
			InitializeHeadsetSdks(applicationName, softPhoneNameEpos, supportedHeadsets ?? new SupportedHeadsets());
		}

		#endregion

		#region Public Methods

		#region Properties

        /// <summary>
        /// A repeated value returns early without logging. While ringing or connected the new flag
        /// is only stored, and it reaches the devices with the next SetAudioState call, because
        /// HandleHeadsetDevices always receives the stored flag. Example: SetDnD(true) during a
        /// call, followed by SetIdle, switches the Yealink busy light on at the SetIdle call.
        /// </summary>
        public void SetDnD(bool isDnD)
        {
            if (_isTelephonyOrXmppDnd == isDnD)
                return;
            _isTelephonyOrXmppDnd = isDnD;
            Logger.Info($"New DND state: {_isTelephonyOrXmppDnd}");
            if (_headsetAudioState != HeadsetAudioState.Idle)
                return;

            //untersuche alle vorhandenen headset devices und führe die notwendigen statusattribute aus
            HandleHeadsetDevices(_headsetAudioState, string.Empty, string.Empty, _isTelephonyOrXmppDnd);
        }

        public void SetIdle()
        {
            // Passes call id 0 and empty caller data, so button presses after this report call id
            // 0.
            SetAudioState(HeadsetAudioState.Idle, 0, "", "");
        }

        public void SetRinging(int pjCallId, string number = "", string name = "")
        {
            SetAudioState(HeadsetAudioState.Ringing, pjCallId, number, name);
        }


        public void SetConnected(int pjCallId, string number = "", string name = "")
        {
            SetAudioState(HeadsetAudioState.Connected, pjCallId, number, name);
        }

		#endregion

        /// <summary>
        /// The call id is stored for the button handlers to read later. Number and name are not
        /// stored; they only reach Yealink and Poly devices through this one update.
        /// </summary>
        internal void SetAudioState(HeadsetAudioState headsetAudioState, int pjCallId = 0, string number = "", string name = "")
        {
            Logger.Info(headsetAudioState);
            _pjCallId = pjCallId;
            _headsetAudioState = headsetAudioState;
            HandleHeadsetDevices(headsetAudioState, number, name, _isTelephonyOrXmppDnd);
        }

		/// <summary>
		/// Runs the HID search even when Gigaset support was not enabled at construction. Handlers
		/// are detached from the old devices before the new list replaces them.
		/// </summary>
		public void RefreshHidDevices()
		{
			UnInitializeHidDevices();
			InitializeHidDevices();
		}

		/// <summary>
		/// Each SDK uninitializer returns at once when its wrapper field is null and clears the
		/// field after releasing it, so vendors that were never enabled are skipped.
		/// </summary>
		public void Dispose()
		{
			UnInitializeJabraSdk();

			UnInitializeYealinkSdk();

			UnInitializeEposSdk();

			UnInitializePolySdk();

			UnInitializeHidDevices();
		}

		#endregion

		#region Private Methods

		#region Initialization

		/// <summary>
		/// Each vendor starts only when its flag is set, and the Gigaset flag drives the generic
		/// HID handset search. EPOS receives the soft-phone name instead of the application name.
		/// </summary>
		private void InitializeHeadsetSdks(string applicationName, string softPhoneNameEpos, SupportedHeadsets supportedHeadsets)
		{
			if (supportedHeadsets.EnableJabra)
				InitializeJabraSdk(applicationName);

			if (supportedHeadsets.EnableYealink)
				InitializeYealinkSdk(applicationName);

			if (supportedHeadsets.EnablePoly)
				InitializePolySdk(applicationName);

			if (supportedHeadsets.EnableEpos)
				InitializeEposSdk(softPhoneNameEpos);

			if (supportedHeadsets.EnableGigaset)
				InitializeHidDevices();
		}

		#endregion

		#region HandleHeadsetDevices

		/// <summary>
		/// Vendors are updated one after another in this fixed order. Number and name go only to
		/// Yealink and Poly, and isDnd only to Yealink.
		/// </summary>
		private void HandleHeadsetDevices(HeadsetAudioState headsetAudioState,string number,string name, bool isDnd)
		{
			HandleJabraDevices(headsetAudioState);
			
			HandleYealinkDevices(headsetAudioState,number,name,isDnd);

			HandleSennheiserDevices(headsetAudioState);

			HandlePlantronicsDevices(headsetAudioState, number, name);

			HandleGigasetDevices(headsetAudioState);
		}

		/// <summary>
		/// Ringing sets the ringer on each cached handset, Connected takes the hook off, and Idle
		/// or any other value puts the hook on.
		/// </summary>
		private void HandleGigasetDevices(HeadsetAudioState headsetAudioState)
		{
			if (!_cachedHandsetDevices.Any()) return;

			switch (headsetAudioState)
			{
				case HeadsetAudioState.Ringing:
					foreach (HidDevice hidDevice in _cachedHandsetDevices)
						hidDevice.SetRinger();
					break;
				case HeadsetAudioState.Connected:
					foreach (HidDevice hidDevice in _cachedHandsetDevices)
						hidDevice.SetHookOff();
					break;
				case HeadsetAudioState.Idle:
				default:
					foreach (HidDevice hidDevice in _cachedHandsetDevices)
						hidDevice.SetHookOn();
					break;
			}
		}

		private void HandleJabraDevices(HeadsetAudioState headsetAudioState)
		{
			// A null wrapper or no connected device skips the update. Nothing is remembered here,
			// so a device that connects later does not receive the current state from this method.
			if (_jabraDeviceServiceWrapper is not {AnyDeviceConnected: true})
				return;

			// Hook and ringer are always sent together: Ringing sends hook state false with ringer
			// true, Connected sends true with false, and Idle or any other value sends false for
			// both. The Jabra wrapper only enqueues these requests.
			switch (headsetAudioState)
			{
				case HeadsetAudioState.Ringing:
					_jabraDeviceServiceWrapper.SetHookState(false);
					_jabraDeviceServiceWrapper.SetRinger(true);
					break;
				case HeadsetAudioState.Connected:
					_jabraDeviceServiceWrapper.SetHookState(true);
					_jabraDeviceServiceWrapper.SetRinger(false);
					break;
				case HeadsetAudioState.Idle:
				default:
					_jabraDeviceServiceWrapper.SetHookState(false);
					_jabraDeviceServiceWrapper.SetRinger(false);
					break;
			}
		}

		private void HandleYealinkDevices(HeadsetAudioState headsetAudioState,string number,string name, bool isDnd)
		{
			if (_yealinkDeviceServiceWrapper is not {AnyDeviceConnected: true})
				return;

			// Same hook and ringer pattern as Jabra, with the caller's number and name attached.
			// Only the Idle branch also sets the busy light from the DND flag, so the light never
			// changes during a call.
			switch (headsetAudioState)
			{
				case HeadsetAudioState.Ringing:
					_yealinkDeviceServiceWrapper.SetHookState(false, number, name);
					_yealinkDeviceServiceWrapper.SetRinger(true, number, name);
					break;
				case HeadsetAudioState.Connected:
					_yealinkDeviceServiceWrapper.SetHookState(true, number, name);
					_yealinkDeviceServiceWrapper.SetRinger(false, number, name);
					break;
				case HeadsetAudioState.Idle:
				default:
					_yealinkDeviceServiceWrapper.SetHookState(false, number, name);
					_yealinkDeviceServiceWrapper.SetRinger(false, number, name);
					_yealinkDeviceServiceWrapper.SetHeadsetBusyLight(isDnd);
					break;
			}
		}

		private void HandleSennheiserDevices(HeadsetAudioState headsetAudioState)
		{
			if (_eposHeadsetWrapper is not {IsHeadsetConnected: true})
				return;

			// One wrapper call per state; Idle and unknown values both mark the headset inactive.
			switch (headsetAudioState)
			{
				case HeadsetAudioState.Ringing:
					_eposHeadsetWrapper.SetHeadsetRinging();
					break;
				case HeadsetAudioState.Connected:
					_eposHeadsetWrapper.SetHeadsetConnected();
					break;
				case HeadsetAudioState.Idle:
				default:
					_eposHeadsetWrapper.SetHeadsetInactive();
					break;
			}
		}

		private void HandlePlantronicsDevices(HeadsetAudioState headsetAudioState, string number, string name)
		{
			if (_polyHeadsetWrapper is not {IsHeadsetConnected: true})
				return;

			// One wrapper call per state, passing number and name for Ringing and Connected; Idle
			// and unknown values mark the headset inactive.
			switch (headsetAudioState)
			{
				case HeadsetAudioState.Ringing:
					_polyHeadsetWrapper.SetHeadsetRinging(number, name);
					break;
				case HeadsetAudioState.Connected:
					_polyHeadsetWrapper.SetHeadsetConnected(number, name);
					break;
				case HeadsetAudioState.Idle:
				default:
					_polyHeadsetWrapper.SetHeadsetInactive();
					break;
			}
		}

		#endregion

		#region SDK and Button event handling

		/// <summary>
		/// Fed by Jabra and Yealink HookOffPressed, EPOS and Poly IncomingCallAccepted and HID
		/// AcceptEventReceived; reports AnswerCall with the stored call id.
		/// </summary>
		private void OnAcceptCallPressed(object sender, EventArgs eventArgs)
		{
			Logger.Info("");
			HeadsetAction?.Invoke(Headsets.HeadsetAction.AnswerCall, _pjCallId, string.Empty);
		}

		/// <summary>
		/// Fed by HookOnPressed, CallEnded and HangupEventReceived; reports EndCall with the stored
		/// call id.
		/// </summary>
		private void OnEndCallPressed(object sender, EventArgs eventArgs)
		{
			Logger.Info("");
			HeadsetAction?.Invoke(Headsets.HeadsetAction.EndCall, _pjCallId, string.Empty);
		}

		/// <summary>
		/// Fed by RejectCallPressed, IncomingCallRejected and RejectEventReceived; reports
		/// RejectCall.
		/// </summary>
		private void OnRejectCallPressed(object sender, EventArgs eventArgs)
		{
			Logger.Info("");
			HeadsetAction?.Invoke(Headsets.HeadsetAction.RejectCall, _pjCallId, string.Empty);
		}

		/// <summary>
		/// Digits entered on a Jabra, Yealink or Poly device start a new call, so the call id is -1
		/// rather than the stored one.
		/// </summary>
		private void OnPhoneNumberEntered(string digits)
		{
			Logger.Info(digits ?? "");
			HeadsetAction?.Invoke(Headsets.HeadsetAction.DialNumber, -1, digits);
		}

		/// <summary>
		/// DTMF belongs to the current call, so it carries the stored call id.
		/// </summary>
		private void OnDtmfEntered(string digits)
		{
			Logger.Info(digits ?? "");
			HeadsetAction?.Invoke(Headsets.HeadsetAction.DialDtmf, _pjCallId, digits);
		}

		/// <summary>
		/// Redial comes only from Jabra and Yealink and, like dialing, carries call id -1.
		/// </summary>
		private void OnRedialPressed(object sender, EventArgs eventArgs)
		{
            Logger.Info("");
            HeadsetAction?.Invoke(Headsets.HeadsetAction.Redial, -1, string.Empty);
        }

		#endregion

		#region InitializeSdks

		/// <summary>
		/// Returns early if the wrapper already exists, so handlers are never attached twice.
		/// AnyDeviceConnected stays false until the wrapper's queued SDK startup has run and
		/// reported a device.
		/// </summary>
		private void InitializeJabraSdk(string applicationName)
		{
			if (_jabraDeviceServiceWrapper != null)
				return;
			_jabraDeviceServiceWrapper = new JabraDeviceServiceWrapper(applicationName);
			_jabraDeviceServiceWrapper.HookOffPressed += OnAcceptCallPressed;
			_jabraDeviceServiceWrapper.HookOnPressed += OnEndCallPressed;
			_jabraDeviceServiceWrapper.RejectCallPressed += OnRejectCallPressed;
			_jabraDeviceServiceWrapper.DialPhoneNumber += OnPhoneNumberEntered;
			_jabraDeviceServiceWrapper.DialDtmf += OnDtmfEntered;
			_jabraDeviceServiceWrapper.RedialPressed += OnRedialPressed;
		}

		/// <summary>
		/// Detaches the six handlers attached in InitializeJabraSdk before disposing the wrapper.
		/// </summary>
		private void UnInitializeJabraSdk()
		{
			if (_jabraDeviceServiceWrapper == null)
				return;

			_jabraDeviceServiceWrapper.HookOffPressed -= OnAcceptCallPressed;
			_jabraDeviceServiceWrapper.HookOnPressed -= OnEndCallPressed;
			_jabraDeviceServiceWrapper.RejectCallPressed -= OnRejectCallPressed;
			_jabraDeviceServiceWrapper.DialPhoneNumber -= OnPhoneNumberEntered;
			_jabraDeviceServiceWrapper.DialDtmf -= OnDtmfEntered;
			_jabraDeviceServiceWrapper.RedialPressed -= OnRedialPressed;
			_jabraDeviceServiceWrapper.Dispose();

			_jabraDeviceServiceWrapper = null;
		}

		/// <summary>
		/// Same pattern as Jabra, with the same six handlers.
		/// </summary>
		private void InitializeYealinkSdk(string applicationName)
		{
			if (_yealinkDeviceServiceWrapper != null)
				return;
			_yealinkDeviceServiceWrapper = new YealinkDeviceServiceWrapper(applicationName);
			_yealinkDeviceServiceWrapper.HookOffPressed += OnAcceptCallPressed;
			_yealinkDeviceServiceWrapper.HookOnPressed += OnEndCallPressed;
			_yealinkDeviceServiceWrapper.RejectCallPressed += OnRejectCallPressed;
			_yealinkDeviceServiceWrapper.DialPhoneNumber += OnPhoneNumberEntered;
			_yealinkDeviceServiceWrapper.DialDtmf += OnDtmfEntered;
            _yealinkDeviceServiceWrapper.RedialPressed += OnRedialPressed;
		}


		private void UnInitializeYealinkSdk()
		{
			if (_yealinkDeviceServiceWrapper == null)
				return;

			_yealinkDeviceServiceWrapper.HookOffPressed -= OnAcceptCallPressed;
			_yealinkDeviceServiceWrapper.HookOnPressed -= OnEndCallPressed;
			_yealinkDeviceServiceWrapper.RejectCallPressed -= OnRejectCallPressed;
			_yealinkDeviceServiceWrapper.DialPhoneNumber -= OnPhoneNumberEntered;
			_yealinkDeviceServiceWrapper.DialDtmf -= OnDtmfEntered;
            _yealinkDeviceServiceWrapper.RedialPressed -= OnRedialPressed;
			_yealinkDeviceServiceWrapper.Dispose();

			_yealinkDeviceServiceWrapper = null;
		}


		/// <summary>
		/// EPOS reports only accept, reject and end. Handlers are attached before InitializeEposSdk
		/// is called, so events raised by that call already reach them.
		/// </summary>
		private void InitializeEposSdk(string softPhoneNameEpos)
		{
			if (_eposHeadsetWrapper != null)
				return;
			_eposHeadsetWrapper = new EposHeadsetWrapper(softPhoneNameEpos);
			_eposHeadsetWrapper.IncomingCallAccepted += OnAcceptCallPressed;
			_eposHeadsetWrapper.IncomingCallRejected += OnRejectCallPressed;
			_eposHeadsetWrapper.CallEnded += OnEndCallPressed;
			_eposHeadsetWrapper.InitializeEposSdk();
		}

		/// <summary>
		/// EPOS is released through TerminateSdkConnection rather than Dispose.
		/// </summary>
		private void UnInitializeEposSdk()
		{
			if (_eposHeadsetWrapper == null)
				return;

			_eposHeadsetWrapper.IncomingCallAccepted -= OnAcceptCallPressed;
			_eposHeadsetWrapper.IncomingCallRejected -= OnRejectCallPressed;
			_eposHeadsetWrapper.CallEnded -= OnEndCallPressed;
			_eposHeadsetWrapper.TerminateSdkConnection();

			_eposHeadsetWrapper = null;
		}

		/// <summary>
		/// Any exception is logged and swallowed. If the constructor throws, the field stays null
		/// and Poly is treated as absent. Poly has no redial handler.
		/// </summary>
		private void InitializePolySdk(string applicationName)
		{
			try
			{
				if (_polyHeadsetWrapper != null)
					return;
				_polyHeadsetWrapper = new PolyHeadsetWrapper(applicationName);

				if (_polyHeadsetWrapper == null)
					return;
				_polyHeadsetWrapper.IncomingCallAccepted += OnAcceptCallPressed;
				_polyHeadsetWrapper.IncomingCallRejected += OnRejectCallPressed;
				_polyHeadsetWrapper.CallEnded += OnEndCallPressed;
				_polyHeadsetWrapper.DialPhoneNumber += OnPhoneNumberEntered;
				_polyHeadsetWrapper.DialDtmf += OnDtmfEntered;
			}
			catch (System.Exception exception)
			{
				Logger.Error(exception);
			}
		}

		/// <summary>
		/// Exceptions from detaching or disposing are logged and swallowed.
		/// </summary>
		private void UnInitializePolySdk()
		{
			try
			{
				if (_polyHeadsetWrapper == null)
					return;

				_polyHeadsetWrapper.IncomingCallAccepted -= OnAcceptCallPressed;
				_polyHeadsetWrapper.IncomingCallRejected -= OnRejectCallPressed;
				_polyHeadsetWrapper.CallEnded -= OnEndCallPressed;
				_polyHeadsetWrapper.DialPhoneNumber -= OnPhoneNumberEntered;
				_polyHeadsetWrapper.DialDtmf -= OnDtmfEntered;
				_polyHeadsetWrapper.Dispose();

				_polyHeadsetWrapper = null;
			}
			catch (System.Exception exception)
			{
				Logger.Error(exception);
			}
		}

		/// <summary>
		/// HID handsets report accept, reject and hang-up only; no dial or redial events are wired
		/// for them.
		/// </summary>
		private void InitializeHidDevices()
		{
			try
			{
                // Replaces the cached list; if the search throws, the list stays empty.
                _cachedHandsetDevices = new List<HidDevice>();
                _cachedHandsetDevices = HidUtils.SearchSupportedHidDevices();
                foreach (HidDevice hidDevice in _cachedHandsetDevices)
                {
                    hidDevice.AcceptEventReceived += OnAcceptCallPressed;
                    hidDevice.RejectEventReceived += OnRejectCallPressed;
                    hidDevice.HangupEventReceived += OnEndCallPressed;
                }
            }
			catch (System.Exception exception)
			{
				Logger.Error(exception);
			}
		}

		/// <summary>
		/// Detaches and disposes each cached device without clearing the list; RefreshHidDevices
		/// relies on InitializeHidDevices to replace it. Exceptions are swallowed without logging.
		/// </summary>
		private void UnInitializeHidDevices()
		{
			try
			{
                foreach (HidDevice hidDevice in _cachedHandsetDevices)
                {
                    hidDevice.AcceptEventReceived -= OnAcceptCallPressed;
                    hidDevice.RejectEventReceived -= OnRejectCallPressed;
                    hidDevice.HangupEventReceived -= OnEndCallPressed;
                    hidDevice.Dispose();
                }
            }
			catch (System.Exception)
			{
			}
		}

		#endregion

		#endregion

    }
}
