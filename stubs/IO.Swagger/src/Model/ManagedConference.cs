// Stand-in for the phone server's generated REST client: a scheduled conference with its participants.
using System.Collections.Generic;

namespace IO.Swagger.Model
{
	public class ManagedConference
	{
		public enum OccurrenceEnum
		{
			ONCE = 1,
			DAILY = 2,
			WEEKLY = 3,
			MONTHLY = 4
		}

		public int? ConferenceId { get; set; }

		public string Name { get; set; }

		public OccurrenceEnum? Occurrence { get; set; }

		/// <summary>Start as Java timestamp (milliseconds since 1970, UTC).</summary>
		public long? StartTime { get; set; }

		public List<ManagedConferenceParticipant> Participants { get; set; }

		/// <summary>Text of the invitation e-mail.</summary>
		public string EMailBody { get; set; }
	}
}
