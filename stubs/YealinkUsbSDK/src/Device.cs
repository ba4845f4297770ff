// Stand-in for the Yealink USB SDK (YealinkUsbSDK): a headset that a test plugs in through ConnectedDevices.
using System;
using System.Collections.Generic;

namespace YealinkUsbSDK
{
	public class Device : IDevice, ICallControl, IBluetooth
	{
		private readonly bool _busylightSupported;

		public Device(int deviceId, int productId, string name, bool busylightSupported = true, DeviceConnectionType connectionType = DeviceConnectionType.USB_DEVICE)
		{
			DeviceId = deviceId;
			ProductId = productId;
			Name = name;
			_busylightSupported = busylightSupported;
			DeviceConnectionType = connectionType;
		}

		public int DeviceId { get; }

		public int ProductId { get; }

		public string Name { get; }

		public DeviceConnectionType DeviceConnectionType { get; }

		public bool IsDongleDevice => false;

		public HidStateDef HidWorkingState { get; private set; } = HidStateDef.HID_DEFAULT;

		public bool IsRinging { get; private set; }

		public bool IsOffHook { get; private set; }

		public UsbBusylight BusylightStatus { get; private set; } = UsbBusylight.USB_BUSYLIGHT_OFF;

		public ContactInfo? CurrentTalkContact { get; private set; }

		public bool IsBusylightSupported()
		{
			return _busylightSupported;
		}

		public void SetBusylightStatus(UsbBusylight status)
		{
			if (!_busylightSupported)
			{
				throw new NotSupportedException($"{Name} has no busy light");
			}

			BusylightStatus = status;
		}

		public void SetCurrentTalkContact(ContactInfo contact)
		{
			CurrentTalkContact = contact;
		}

		public bool IsYlHidStdHidSupported()
		{
			return true;
		}

		public HidStateDef GetHidWorkingState()
		{
			return HidWorkingState;
		}

		public void SetHidWorkingState(HidStateDef state)
		{
			HidWorkingState = state;
		}

		public bool IsOffHookSupported()
		{
			return true;
		}

		public bool IsRingSupported()
		{
			return true;
		}

		public void SetRing(bool ringing)
		{
			IsRinging = ringing;
		}

		public void SetOffHook(bool offHook)
		{
			IsOffHook = offHook;
		}

		public IEnumerable<PairedDevice> GetPairedList()
		{
			return Array.Empty<PairedDevice>();
		}
	}
}
