// Stand-in for the phone server's generated REST client: the list entry of a scheduled conference with its state.
namespace IO.Swagger.Model
{
	public class ManagedConferenceSummary
	{
		public int? ConferenceId { get; set; }

		public string Name { get; set; }

		public bool? IsActive { get; set; }

		public bool? IsTerminated { get; set; }
	}
}
