// Stand-in for the phone server's generated REST client: the settings that every API class sends its requests with.
using System.Collections.Generic;

namespace IO.Swagger.Client
{
	public class Configuration
	{
		/// <summary>The configuration that API classes built without one use.</summary>
		public static Configuration Default { get; set; } = new Configuration();

		private ApiClient _apiClient;

		public Configuration()
		{
		}

		public Configuration(string basePath)
		{
			BasePath = basePath;
		}

		/// <summary>Root of the REST interface; request paths are appended to it.</summary>
		public string BasePath { get; set; } = "http://localhost";

		/// <summary>Sent as bearer token when set.</summary>
		public string AccessToken { get; set; }

		/// <summary>Request timeout in milliseconds.</summary>
		public int Timeout { get; set; } = 100000;

		/// <summary>Headers added to every request.</summary>
		public IDictionary<string, string> DefaultHeader { get; } = new Dictionary<string, string>();

		public ApiClient ApiClient
		{
			get => _apiClient ??= new ApiClient(this);
			set => _apiClient = value;
		}
	}
}
