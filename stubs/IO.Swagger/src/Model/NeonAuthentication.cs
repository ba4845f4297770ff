// Stand-in for the phone server's generated REST client: the pbx id and token the meeting app logs in with.
namespace IO.Swagger.Model
{
	public class NeonAuthentication
	{
		public NeonAuthentication(string id = null, string token = null)
		{
			Id = id;
			Token = token;
		}

		public string Id { get; set; }

		public string Token { get; set; }
	}
}
