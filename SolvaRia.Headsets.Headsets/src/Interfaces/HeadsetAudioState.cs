namespace SolvaRia.Headsets.Interfaces
{
	/// <summary>
	/// The call state that the headsets show.
	/// </summary>
	public enum HeadsetAudioState
	{
		Idle,
		Ringing,
		Connected
	}
}
