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
	/// The devices that the stand-in reports as plugged in. None is, until a test adds one.
	/// </summary>
	public static class ConnectedDevices
	{
		private static readonly object Sync = new object();
		private static readonly List<Device> Attached = new List<Device>();
		private static readonly List<DeviceService> Services = new List<DeviceService>();

		public static void Add(Device device)
		{
			DeviceService[] services;
			lock (Sync)
			{
				if (Attached.Contains(device))
				{
					return;
				}

				Attached.Add(device);
				services = Services.ToArray();
			}

			foreach (var service in services)
			{
				service.OnDeviceAdded(device);
			}
		}

		public static void Remove(Device device)
		{
			DeviceService[] services;
			lock (Sync)
			{
				if (!Attached.Remove(device))
				{
					return;
				}

				services = Services.ToArray();
			}

			foreach (var service in services)
			{
				service.OnDeviceRemoved(device);
			}
		}

		/// <summary>
		/// Whether the softphone has the focus, as the Yealink connecter sees it; true until changed.
		/// </summary>
		internal static bool SoftphoneInFocus { get; private set; } = true;

		public static void SetSoftphoneFocus(bool inFocus)
		{
			DeviceService[] services;
			lock (Sync)
			{
				SoftphoneInFocus = inFocus;
				services = Services.ToArray();
			}

			foreach (var service in services)
			{
				service.OnSoftphoneFocusChanged(inFocus);
			}
		}

		internal static IDevice[] GetAll()
		{
			lock (Sync)
			{
				return Attached.ToArray();
			}
		}

		internal static void Register(DeviceService service)
		{
			lock (Sync)
			{
				Services.Add(service);
			}
		}

		internal static void Unregister(DeviceService service)
		{
			lock (Sync)
			{
				Services.Remove(service);
			}
		}
	}

	internal sealed class DeviceService : IDeviceService
	{
		private EventHandler? _firstScanDone;
		private bool _stdHidEvents = true;

		internal DeviceService()
		{
			ConnectedDevices.Register(this);
		}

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
			_stdHidEvents = enabled;
		}

		public IEnumerable<IDevice> GetAllAvailableDevices()
		{
			return ConnectedDevices.GetAll();
		}

		public void Uninitialize()
		{
			ConnectedDevices.Unregister(this);
		}

		internal void OnDeviceAdded(Device device)
		{
			DeviceAdded?.Invoke(this, new DeviceAddedEventArgs(device));
		}

		internal void OnDeviceRemoved(Device device)
		{
			DeviceRemoved?.Invoke(this, new DeviceRemovedEventArgs(device.DeviceId));
		}

		internal void OnSoftphoneFocusChanged(bool inFocus)
		{
			SoftPhoneFocusChangeInput?.Invoke(this, new SoftPhoneFocusChangeEventArgs(inFocus));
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
