// Stand-in for the phone server's generated REST client: the credentials of a login.
namespace IO.Swagger.Model
{
	public class LoginRequest
	{
		public LoginRequest(string loginId = null, string password = null)
		{
			LoginId = loginId;
			Password = password;
		}

		public string LoginId { get; set; }

		public string Password { get; set; }
	}
}
