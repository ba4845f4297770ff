// Stand-in for the Poly (Plantronics) Hub COM interop (Interop.Plantronics): session manager, session, device and call commands.
using System;

namespace Interop.Plantronics
{
	public class COMSessionManager : ICOMSessionManagerEvents_Event
	{
		public event ICOMSessionManagerEvents_DeviceStateChangedEventHandler? DeviceStateChanged;

		public COMSession Register(string pluginName) => new COMSession(pluginName);

		/// <summary>
		/// The stand-in Hub keeps no sessions, so there is nothing to end.
		/// </summary>
		public void Unregister(COMSession session)
		{
		}
	}

	public class COMSession
	{
		internal COMSession(string pluginName)
		{
			PluginName = pluginName;
		}

		public string PluginName { get; }

		public COMCallCommand CallCommand { get; } = new COMCallCommand();

		/// <summary>
		/// Null: the stand-in Hub has no device.
		/// </summary>
		public COMDevice? ActiveDevice => null;
	}

	public class COMDevice : ICOMDeviceListenerEvents_Event
	{
		public COMDevice(string productName)
		{
			ProductName = productName;
		}

		public string ProductName { get; }

		public ICOMDeviceListenerEvents_Event DeviceListener => this;

		public event ICOMDeviceListenerEvents_DeviceEventHandler? DeviceEvent;

		/// <summary>
		/// A button on the headset or its base.
		/// </summary>
		public void SendEvent(COMDeviceListenerEventArgs args)
		{
			DeviceEvent?.Invoke(args);
		}
	}

	/// <summary>
	/// Tells the Hub about the softphone's calls; the stand-in keeps the call that rings and the one
	/// that is active.
	/// </summary>
	public class COMCallCommand
	{
		public int? RingingCallId { get; private set; }

		public int? ActiveCallId { get; private set; }

		public COMContact? Contact { get; private set; }

		public void IncomingCall(COMCall call, COMContact contact, CallRingTone ringTone, CallAudioRoute audioRoute)
		{
			RingingCallId = call.Id;
			Contact = contact;
		}

		public void OutgoingCall(COMCall call, COMContact contact, CallAudioRoute audioRoute)
		{
			ActiveCallId = call.Id;
			Contact = contact;
		}

		public void AnsweredCall(COMCall call)
		{
			if (RingingCallId != call.Id)
			{
				throw new InvalidOperationException($"Call {call.Id} is not ringing");
			}

			RingingCallId = null;
			ActiveCallId = call.Id;
		}

		public void TerminateCall(COMCall call)
		{
			if (RingingCallId == call.Id)
			{
				RingingCallId = null;
			}

			if (ActiveCallId == call.Id)
			{
				ActiveCallId = null;
			}
		}
	}
}
