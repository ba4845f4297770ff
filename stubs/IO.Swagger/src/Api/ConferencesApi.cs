// Stand-in for the phone server's generated REST client: a user's scheduled conferences.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
	public class ConferencesApi
	{
		public ConferencesApi(Configuration configuration = null)
		{
			Configuration = configuration ?? Configuration.Default;
		}

		public Configuration Configuration { get; set; }

		/// <summary>GET users/{userId}/conferences</summary>
		public Task<List<ManagedConferenceSummary>> GetConferencesAsync(int userId, CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<List<ManagedConferenceSummary>>(HttpMethod.Get, ConferencesPath(userId), cancellationToken: cancellationToken);
		}

		/// <summary>GET users/{userId}/conferences/{conferenceId}</summary>
		public Task<ManagedConference> GetConferenceAsync(int userId, int conferenceId, CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<ManagedConference>(HttpMethod.Get, ConferencePath(userId, conferenceId), cancellationToken: cancellationToken);
		}

		/// <summary>POST users/{userId}/conferences</summary>
		public Task<ManagedConference> CreateConferenceAsync(int userId, ManagedConference body, CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<ManagedConference>(HttpMethod.Post, ConferencesPath(userId), body: body, cancellationToken: cancellationToken);
		}

		/// <summary>PUT users/{userId}/conferences/{conferenceId}</summary>
		public Task<ManagedConference> UpdateConferenceAsync(int userId, int conferenceId, ManagedConference body, CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<ManagedConference>(HttpMethod.Put, ConferencePath(userId, conferenceId), body: body,
				cancellationToken: cancellationToken);
		}

		/// <summary>DELETE users/{userId}/conferences/{conferenceId}</summary>
		public Task DeleteConferenceAsync(int userId, int conferenceId, CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync(HttpMethod.Delete, ConferencePath(userId, conferenceId), cancellationToken: cancellationToken);
		}

		/// <summary>POST users/{userId}/conferences/{conferenceId}/start</summary>
		public Task StartConferenceAsync(int userId, int conferenceId, CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync(HttpMethod.Post, ConferencePath(userId, conferenceId) + "/start", cancellationToken: cancellationToken);
		}

		/// <summary>GET conferences/defaults</summary>
		public Task<ConferenceConfiguration> GetConferenceDefaultsAsync(CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<ConferenceConfiguration>(HttpMethod.Get, "conferences/defaults", cancellationToken: cancellationToken);
		}

		private static string ConferencesPath(int userId)
		{
			return "users/" + ApiClient.EscapePathSegment(userId) + "/conferences";
		}

		private static string ConferencePath(int userId, int conferenceId)
		{
			return ConferencesPath(userId) + "/" + ApiClient.EscapePathSegment(conferenceId);
		}
	}
}
