// Stand-in for the Jabra .NET SDK (Jabra.NET.Sdk.Modules.CallControl): call control over a stand-in device.
using System;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Jabra.NET.Sdk.Core;
using Jabra.NET.Sdk.Core.Types;
using Jabra.NET.Sdk.Modules.CallControl.Signals;

namespace Jabra.NET.Sdk.Modules.CallControl
{
	public interface ICallControl
	{
		/// <summary>
		/// Button presses on the device.
		/// </summary>
		IObservable<Signal> DeviceSignals { get; }

		IObservable<Unit> OnDisconnect { get; }

		Task<bool> TakeCallLock();

		void ReleaseCallLock();

		void Ring(bool ringing);

		void OffHook(bool offHook);
	}

	public class CallControlFactory
	{
		public CallControlFactory(IApi api)
		{
			Api = api ?? throw new ArgumentNullException(nameof(api));
		}

		public IApi Api { get; }

		public bool SupportsCallControl(IDevice device)
		{
			return device is Device { SupportsCallControl: true };
		}

		public Task<ICallControl> CreateCallControl(IDevice device)
		{
			if (!SupportsCallControl(device))
			{
				throw new NotSupportedException($"Device {device?.Id} has no call control");
			}

			var callControl = new CallControl((Device)device);
			((Device)device).CallControl = callControl;
			return Task.FromResult<ICallControl>(callControl);
		}
	}

	public class CallControl : ICallControl
	{
		private readonly Subject<Signal> _deviceSignals = new Subject<Signal>();
		private readonly Subject<Unit> _onDisconnect = new Subject<Unit>();

		internal CallControl(Device device)
		{
			Device = device;
		}

		public Device Device { get; }

		public IObservable<Signal> DeviceSignals => _deviceSignals;

		public IObservable<Unit> OnDisconnect => _onDisconnect;

		public bool IsRinging { get; private set; }

		public bool IsOffHook { get; private set; }

		public bool HasCallLock { get; private set; }

		public Task<bool> TakeCallLock()
		{
			HasCallLock = true;
			return Task.FromResult(true);
		}

		public void ReleaseCallLock()
		{
			HasCallLock = false;
		}

		public void Ring(bool ringing)
		{
			IsRinging = ringing;
		}

		public void OffHook(bool offHook)
		{
			IsOffHook = offHook;
		}

		/// <summary>
		/// A button on the device: hook switch, keypad and the like.
		/// </summary>
		public void SendSignal(SignalType type, bool value)
		{
			_deviceSignals.OnNext(new Signal(type, value));
		}

		/// <summary>
		/// The connection to the device is lost; the call lock goes with it.
		/// </summary>
		public void Disconnect()
		{
			ReleaseCallLock();
			_onDisconnect.OnNext(Unit.Default);
		}
	}
}
