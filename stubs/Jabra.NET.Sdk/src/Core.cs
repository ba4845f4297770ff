// Stand-in for the Jabra .NET SDK (Jabra.NET.Sdk.Core): no USB access; devices come from ConnectedDevices.
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Jabra.NET.Sdk.Core.Types;

namespace Jabra.NET.Sdk.Core
{
	public class Config
	{
		public Config(string partnerKey, string appId, string appName)
		{
			PartnerKey = partnerKey;
			AppId = appId;
			AppName = appName;
		}

		public string PartnerKey { get; }

		public string AppId { get; }

		public string AppName { get; }
	}

	public interface IApi
	{
		IObservable<LogEvent> LogEvents { get; }

		/// <summary>
		/// Reports the devices already attached to each new subscriber, then every device attached later.
		/// </summary>
		IObservable<IDevice> DeviceAdded { get; }

		IObservable<IDevice> DeviceRemoved { get; }

		string GetSdkVersion();
	}

	public static class Init
	{
		public static IApi InitSdk(Config config)
		{
			if (config == null)
			{
				throw new ArgumentNullException(nameof(config));
			}

			return new Api();
		}
	}

	/// <summary>
	/// The devices that the stand-in reports as plugged in. None is, until a test adds one.
	/// </summary>
	public static class ConnectedDevices
	{
		internal static readonly object Sync = new object();
		internal static readonly List<IDevice> Attached = new List<IDevice>();
		internal static readonly Subject<IDevice> Added = new Subject<IDevice>();
		internal static readonly Subject<IDevice> Removed = new Subject<IDevice>();

		public static void Add(IDevice device)
		{
			lock (Sync)
			{
				if (Attached.Contains(device))
				{
					return;
				}

				Attached.Add(device);
				Added.OnNext(device);
			}
		}

		public static void Remove(IDevice device)
		{
			lock (Sync)
			{
				if (!Attached.Remove(device))
				{
					return;
				}

				(device as Device)?.CallControl?.Disconnect();
				Removed.OnNext(device);
			}
		}
	}

	internal sealed class Api : IApi
	{
		private readonly Subject<LogEvent> _logEvents = new Subject<LogEvent>();

		public IObservable<LogEvent> LogEvents => _logEvents;

		public IObservable<IDevice> DeviceAdded => Observable.Create<IDevice>(observer =>
		{
			lock (ConnectedDevices.Sync)
			{
				foreach (var device in ConnectedDevices.Attached)
				{
					observer.OnNext(device);
				}

				return ConnectedDevices.Added.Subscribe(observer);
			}
		});

		public IObservable<IDevice> DeviceRemoved => ConnectedDevices.Removed;

		public string GetSdkVersion()
		{
			return typeof(Api).Assembly.GetName().Version?.ToString() ?? string.Empty;
		}
	}
}
