// Stand-in for the phone server's generated REST client: the server's defaults for new conferences.
namespace IO.Swagger.Model
{
	public class ConferenceConfiguration
	{
		/// <summary>Default text of the invitation e-mail.</summary>
		public string EMailBody { get; set; }
	}
}
