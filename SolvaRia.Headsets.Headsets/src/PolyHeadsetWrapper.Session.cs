using System;
using System.Threading.Tasks;

namespace SolvaRia.Headsets.Headsets
{
	/// <summary>
	/// The Hub session: registered on start, listening for device changes, and bound to the
	/// active device's buttons.
	/// </summary>
	public partial class PolyHeadsetWrapper
	{
		private Task InitializeAsync(string applicationName)
		{
			try
			{
				// The Hub's COM server cannot be reached from a process of another elevation.
				if (SpokesHubAlreadyRunningWithDifferentPrivileges())
				{
					Logger.Warn("Plantronics Hub runs with different privileges. Poly headsets will not be supported.");
					return Task.CompletedTask;
				}

				_sessionManager = new Interop.Plantronics.COMSessionManager();
				_session = _sessionManager.Register(applicationName);
				_callCommand = _session.CallCommand;
				_sessionManagerEvents = _sessionManager;
				_sessionManagerEvents.DeviceStateChanged += OnSessionManagerDeviceStateChanged;
				AttachDevice();
			}
			catch (Exception exception)
			{
				Logger.Error(exception);
			}

			return Task.CompletedTask;
		}

		private Task UnInitializeAsync()
		{
			try
			{
				DetachDevice();
				if (_sessionManagerEvents != null)
				{
					_sessionManagerEvents.DeviceStateChanged -= OnSessionManagerDeviceStateChanged;
					_sessionManagerEvents = null;
				}

				if (_session != null)
				{
					_sessionManager?.Unregister(_session);
				}
			}
			catch (Exception exception)
			{
				Logger.Error(exception);
			}

			_callCommand = null;
			_session = null;
			_sessionManager = null;
			return Task.CompletedTask;
		}

		/// <summary>
		/// Binds the buttons of the Hub's active device; with no device, IsHeadsetConnected stays
		/// false.
		/// </summary>
		private void AttachDevice()
		{
			_device = _session?.ActiveDevice;
			if (_device == null)
			{
				Logger.Info("Poly: No device");
				return;
			}

			Logger.Info($"Poly: Device attached: {_device.ProductName}");
			_deviceListenerEvents = _device.DeviceListener;
			_deviceListenerEvents.DeviceEvent += DeviceListenerEventHandler;
		}

		private void DetachDevice()
		{
			if (_deviceListenerEvents != null)
			{
				_deviceListenerEvents.DeviceEvent -= DeviceListenerEventHandler;
				_deviceListenerEvents = null;
			}

			_device = null;
		}
	}
}
