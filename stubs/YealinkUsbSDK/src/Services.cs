// Stand-in for the Yealink USB SDK (YealinkUsbSDK): the service factory, the device service and the connecter integration.
using System;
using System.Collections.Generic;

namespace YealinkUsbSDK
{
	public class ServiceFactory
	{
		public string AppId { get; private set; } = string.Empty;

		public void SetAppId(string appId)
		{
			AppId = appId;
		}

		public IDeviceService CreateDeviceService()
		{
			return new DeviceService();
		}

		public IIntegrationService CreateIntegrationService()
		{
			return new IntegrationService();
		}
	}

	public interface IDeviceService
	{
		string SdkVersion { get; }

		event EventHandler FirstScanDone;

		event EventHandler<DeviceAddedEventArgs> DeviceAdded;

		event EventHandler<DeviceRemovedEventArgs> DeviceRemoved;

		event EventHandler<RawButtonInputEventArgs> RawButtonInput;

		event EventHandler<TranslatedButtonInputEventArgs> TranslatedButtonInput;

		event EventHandler<SoftPhoneFocusChangeEventArgs> SoftPhoneFocusChangeInput;

		void SetStdHIDEventsFromYealinkDevices(bool enabled);

		IEnumerable<IDevice> GetAllAvailableDevices();

		void Uninitialize();
	}

	public interface IIntegrationService
	{
		void ConnectToYealinkConnecter(string guid, string applicationName);

		void DisconnectFromYealinkConnecter();

		void SetSoftphoneReady(bool isReady);

		bool IsSoftphoneInFocus();
	}

	/// <summary>
	/// The stand-in has no Yealink device and no connecter: no device is plugged in, and the softphone has the focus.
	/// </summary>
	internal static class ConnectedDevices
	{
		internal static bool SoftphoneInFocus => true;

		internal static IDevice[] GetAll() => Array.Empty<IDevice>();
	}

	internal sealed class DeviceService : IDeviceService
	{
		private EventHandler? _firstScanDone;

		public string SdkVersion => typeof(DeviceService).Assembly.GetName().Version?.ToString() ?? string.Empty;

		/// <summary>
		/// The stand-in's first scan is over as soon as the service exists, so each handler is called
		/// as it is added.
		/// </summary>
		public event EventHandler FirstScanDone
		{
			add
			{
				_firstScanDone += value;
				value?.Invoke(this, EventArgs.Empty);
			}
			remove => _firstScanDone -= value;
		}

		public event EventHandler<DeviceAddedEventArgs>? DeviceAdded;

		public event EventHandler<DeviceRemovedEventArgs>? DeviceRemoved;

		public event EventHandler<RawButtonInputEventArgs>? RawButtonInput;

		public event EventHandler<TranslatedButtonInputEventArgs>? TranslatedButtonInput;

		public event EventHandler<SoftPhoneFocusChangeEventArgs>? SoftPhoneFocusChangeInput;

		public void SetStdHIDEventsFromYealinkDevices(bool enabled)
		{
		}

		public IEnumerable<IDevice> GetAllAvailableDevices()
		{
			return ConnectedDevices.GetAll();
		}

		public void Uninitialize()
		{
		}
	}

	internal sealed class IntegrationService : IIntegrationService
	{
		public bool IsConnected { get; private set; }

		public bool IsSoftphoneReady { get; private set; }

		public void ConnectToYealinkConnecter(string guid, string applicationName)
		{
			IsConnected = true;
		}

		public void DisconnectFromYealinkConnecter()
		{
			IsConnected = false;
			IsSoftphoneReady = false;
		}

		public void SetSoftphoneReady(bool isReady)
		{
			IsSoftphoneReady = isReady;
		}

		public bool IsSoftphoneInFocus()
		{
			return ConnectedDevices.SoftphoneInFocus;
		}
	}
}
