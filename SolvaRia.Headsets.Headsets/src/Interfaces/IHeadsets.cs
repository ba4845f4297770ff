using SolvaRia.Headsets.Headsets;

namespace SolvaRia.Headsets.Interfaces
{
	/// <summary>
	/// What the domain drives on the headsets: it sets the call state and DND, and hears the
	/// buttons through HeadsetAction.
	/// </summary>
	public interface IHeadsets
	{
		/// <summary>
		/// A button on a headset; pjCallId is the call it belongs to, or -1 for a new call, and
		/// digits carries a number or DTMF tones.
		/// </summary>
		delegate void HeadsetActionHandler(HeadsetAction headsetAction, int pjCallId, string digits);

		event HeadsetActionHandler HeadsetAction;

		void SetDnD(bool isDnD);

		void SetIdle();

		void SetRinging(int pjCallId, string number = "", string name = "");

		void SetConnected(int pjCallId, string number = "", string name = "");

		void RefreshHidDevices();
	}
}
