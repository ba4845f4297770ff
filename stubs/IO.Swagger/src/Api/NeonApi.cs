// Stand-in for the phone server's generated REST client: the meeting app's login data.
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
	public class NeonApi
	{
		public NeonApi(Configuration configuration = null)
		{
			Configuration = configuration ?? Configuration.Default;
		}

		public Configuration Configuration { get; set; }

		/// <summary>GET neon/authentication</summary>
		public Task<NeonAuthentication> GetNeonAuthenticationAsync(CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<NeonAuthentication>(HttpMethod.Get, "neon/authentication", cancellationToken: cancellationToken);
		}
	}
}
