// Stand-in for the Yealink USB SDK (YealinkUsbSDK): the device interfaces, values and event arguments.
using System;
using System.Collections.Generic;

namespace YealinkUsbSDK
{
	public interface IDevice
	{
		int DeviceId { get; }

		int ProductId { get; }

		string Name { get; }

		DeviceConnectionType DeviceConnectionType { get; }

		bool IsDongleDevice { get; }

		bool IsBusylightSupported();

		void SetBusylightStatus(UsbBusylight status);

		void SetCurrentTalkContact(ContactInfo contact);
	}

	public interface ICallControl
	{
		bool IsYlHidStdHidSupported();

		HidStateDef GetHidWorkingState();

		void SetHidWorkingState(HidStateDef state);

		bool IsOffHookSupported();

		bool IsRingSupported();

		void SetRing(bool ringing);

		void SetOffHook(bool offHook);
	}

	public interface IBluetooth
	{
		IEnumerable<PairedDevice> GetPairedList();
	}

	public class PairedDevice
	{
		public string Name { get; set; } = string.Empty;

		public bool IsConnected { get; set; }
	}

	public class ContactInfo
	{
		public string Name { get; set; } = string.Empty;

		public string Number { get; set; } = string.Empty;
	}

	public enum DeviceConnectionType
	{
		USB_DEVICE,
		BLUETOOTH_DEVICE
	}

	/// <summary>
	/// Which button protocol the device speaks; only the Yealink one gives translated buttons.
	/// </summary>
	public enum HidStateDef
	{
		HID_DEFAULT,
		HID_YEALINK_PROTOCOL,
		HID_OTHER_PROTOCOL
	}

	public enum HidInputDef
	{
		HOOK = 1,
		MUTE = 2,
		FLASH = 3,
		TRANSFER = 4,
		HOLD = 5,
		VOLUP = 6,
		VOLDOWN = 7,
		PICKUP = 8,
		REJECT = 9,
		LOG = 10,
		AUTOANSWER = 11,
		DTMF_A = 12,
		DTMF_B = 13,
		DTMF_0 = 14,
		DTMF_1 = 15,
		DTMF_2 = 16,
		DTMF_3 = 17,
		DTMF_4 = 18,
		DTMF_5 = 19,
		DTMF_6 = 20,
		DTMF_7 = 21,
		DTMF_8 = 22,
		DTMF_9 = 23,
		DTMF_STAR = 24,
		DTMF_POUND = 25,
		DTMF_DEL = 26
	}

	public enum UsbBusylight
	{
		USB_BUSYLIGHT_OFF,
		USB_BUSYLIGHT_RED_FLASH
	}

	public class DeviceAddedEventArgs : EventArgs
	{
		public DeviceAddedEventArgs(IDevice device)
		{
			Device = device;
		}

		public IDevice Device { get; }
	}

	public class DeviceRemovedEventArgs : EventArgs
	{
		public DeviceRemovedEventArgs(int deviceId)
		{
			DeviceId = deviceId;
		}

		public int DeviceId { get; }
	}

	public class RawButtonInputEventArgs : EventArgs
	{
		public RawButtonInputEventArgs(int deviceId, int usagePage, int usage, int value)
		{
			DeviceId = deviceId;
			UsagePage = usagePage;
			Usage = usage;
			Value = value;
		}

		public int DeviceId { get; }

		public int UsagePage { get; }

		public int Usage { get; }

		public int Value { get; }
	}

	public class TranslatedButtonInputEventArgs : EventArgs
	{
		public TranslatedButtonInputEventArgs(int deviceId, HidInputDef buttonId, bool value)
		{
			DeviceId = deviceId;
			ButtonId = buttonId;
			Value = value;
		}

		public int DeviceId { get; }

		public HidInputDef ButtonId { get; }

		/// <summary>
		/// True on press, false on release.
		/// </summary>
		public bool Value { get; }
	}

	public class SoftPhoneFocusChangeEventArgs : EventArgs
	{
		public SoftPhoneFocusChangeEventArgs(bool focusChange)
		{
			FocusChange = focusChange;
		}

		public bool FocusChange { get; }
	}
}
