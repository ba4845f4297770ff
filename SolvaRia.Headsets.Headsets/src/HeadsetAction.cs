namespace SolvaRia.Headsets.Headsets
{
	/// <summary>
	/// A button action that a headset reports to the application.
	/// </summary>
	public enum HeadsetAction
	{
		AnswerCall,
		EndCall,
		RejectCall,
		DialNumber,
		DialDtmf,
		Redial
	}
}
