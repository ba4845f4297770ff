// Stand-in for the phone server's generated REST client: the answer to a login: the token later requests carry.
namespace IO.Swagger.Model
{
	public class LoginResponse
	{
		public string Token { get; set; }
	}
}
