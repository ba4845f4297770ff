// Stand-in for the phone server's generated REST client: login to the REST interface.
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
	public class LoginApi
	{
		public LoginApi(Configuration configuration = null)
		{
			Configuration = configuration ?? Configuration.Default;
		}

		public Configuration Configuration { get; set; }

		/// <summary>POST login; the answer holds the token that later requests carry.</summary>
		public Task<LoginResponse> LoginAsync(LoginRequest body, CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<LoginResponse>(HttpMethod.Post, "login", body: body, cancellationToken: cancellationToken);
		}
	}
}
