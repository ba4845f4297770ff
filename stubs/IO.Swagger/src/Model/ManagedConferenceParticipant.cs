// Stand-in for the phone server's generated REST client: one participant of a scheduled conference.
namespace IO.Swagger.Model
{
	public class ManagedConferenceParticipant
	{
		public ManagedConferenceParticipant(int? participantId = null, int? userId = null, string displayName = null, string phoneNumber = null,
			string eMailAddress = null, bool? isModerator = null, bool? callOnStart = null)
		{
			ParticipantId = participantId;
			UserId = userId;
			DisplayName = displayName;
			PhoneNumber = phoneNumber;
			EMailAddress = eMailAddress;
			IsModerator = isModerator;
			CallOnStart = callOnStart;
		}

		public int? ParticipantId { get; set; }

		/// <summary>The participant's account; null or 0 for an external participant.</summary>
		public int? UserId { get; set; }

		public string DisplayName { get; set; }

		public string PhoneNumber { get; set; }

		public string EMailAddress { get; set; }

		public bool? IsModerator { get; set; }

		/// <summary>Whether the server calls the participant when the conference starts.</summary>
		public bool? CallOnStart { get; set; }
	}
}
