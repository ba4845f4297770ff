// Stand-in for the Jabra .NET SDK (Jabra.NET.Sdk.Modules.CallControl.Signals): device signals.
namespace Jabra.NET.Sdk.Modules.CallControl.Signals
{
	/// <summary>
	/// Signals by the usage id of the HID telephony page, where one exists.
	/// </summary>
	public enum SignalType
	{
		HookSwitch = 0x20,
		Recall = 0x21,
		Last_Number_Redial = 0x24,
		Phone_0 = 0xB0,
		Phone_1 = 0xB1,
		Phone_2 = 0xB2,
		Phone_3 = 0xB3,
		Phone_4 = 0xB4,
		Phone_5 = 0xB5,
		Phone_6 = 0xB6,
		Phone_7 = 0xB7,
		Phone_8 = 0xB8,
		Phone_9 = 0xB9,
		Phone_star = 0xBA,
		Phone_hash = 0xBB,
		RejectCall = 0xFE
	}

	public class Signal
	{
		public Signal(SignalType type, bool value)
		{
			Type = type;
			Value = value;
		}

		public SignalType Type { get; }

		public bool Value { get; }
	}
}
