// Stand-in for the Poly (Plantronics) Hub COM interop (Interop.Plantronics): values, calls, contacts and event arguments.
namespace Interop.Plantronics
{
	public enum COMDeviceEventType
	{
		DeviceEventType_Unknown,
		DeviceEventType_HeadsetButtonPressed,
		DeviceEventType_BaseButtonPressed,
		DeviceEventType_BaseStateChanged,
		DeviceEventType_ATDButtonPressed,
		DeviceEventType_ATDStateChanged
	}

	public enum DeviceBaseButton
	{
		BaseButton_Unknown,
		BaseButton_PstnTalk,
		BaseButton_VoipTalk,
		BaseButton_Subscribe,
		BaseButton_PstnTalkHeld,
		BaseButton_VoipTalkHeld,
		BaseButton_SubscribeHeld,
		BaseButton_PstnTalkAndSubscribeHeld,
		BaseButton_PstnTalkAndVoipTalkHeld,
		BaseButton_MakeCall,
		BaseButton_MobileTalk,
		BaseButton_MobileTalkHeld,
		BaseButton_PstnTalkAndMobileTalkHeld,
		BaseButton_VoipTalkAndMobileTalkHeld,
		BaseButton_MakeCallFromCallLog,
		BaseButton_DialPad
	}

	public enum DeviceHeadsetButton
	{
		HeadsetButton_Unknown,
		HeadsetButton_VolumeUp,
		HeadsetButton_VolumeDown,
		HeadsetButton_VolumeUpHeld,
		HeadsetButton_VolumeDownHeld,
		HeadsetButton_Mute,
		HeadsetButton_MuteHeld,
		HeadsetButton_Talk,
		HeadsetButton_Reject
	}

	public enum CallRingTone
	{
		RingTone_Unknown
	}

	public enum CallAudioRoute
	{
		AudioRoute_ToHeadset
	}

	public class COMCall
	{
		public int Id { get; set; }
	}

	public interface COMContact
	{
		int Id { get; set; }

		string Email { get; set; }

		string FriendlyName { get; set; }

		string HomePhone { get; set; }

		string MobilePhone { get; set; }

		string Name { get; set; }

		string Phone { get; set; }

		string SipUri { get; set; }

		string WorkPhone { get; set; }
	}

	/// <summary>
	/// A button on the headset or its base; DialedKey is the keypad key (0 to 9, 10 for #, 11 for *).
	/// </summary>
	public class COMDeviceListenerEventArgs
	{
		public COMDeviceEventType DeviceEventType { get; set; }

		public DeviceBaseButton BaseButton { get; set; }

		public DeviceHeadsetButton HeadsetButton { get; set; }

		public short DialedKey { get; set; }
	}

	/// <summary>
	/// The Hub's active device changed; the listener asks the session for the device again.
	/// </summary>
	public class COMStateDeviceEventArgs
	{
	}

	public delegate void ICOMSessionManagerEvents_DeviceStateChangedEventHandler(COMStateDeviceEventArgs args);

	public delegate void ICOMDeviceListenerEvents_DeviceEventHandler(COMDeviceListenerEventArgs args);

	public interface ICOMSessionManagerEvents_Event
	{
		event ICOMSessionManagerEvents_DeviceStateChangedEventHandler DeviceStateChanged;
	}

	public interface ICOMDeviceListenerEvents_Event
	{
		event ICOMDeviceListenerEvents_DeviceEventHandler DeviceEvent;
	}

	/// <summary>
	/// Call events of a session; the stand-in Hub raises none.
	/// </summary>
	public interface ICOMCallEvents_Event
	{
	}
}
