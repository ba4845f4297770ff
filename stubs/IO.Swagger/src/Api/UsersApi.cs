// Stand-in for the phone server's generated REST client: the own user's profile, password and avatar.
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
	public class UsersApi
	{
		public UsersApi(Configuration configuration = null)
		{
			Configuration = configuration ?? Configuration.Default;
		}

		public Configuration Configuration { get; set; }

		/// <summary>GET users/me</summary>
		public Task<User> GetOwnUserAsync(CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<User>(HttpMethod.Get, "users/me", cancellationToken: cancellationToken);
		}

		/// <summary>PUT users/me</summary>
		public Task<User> UpdateOwnUserAsync(User body, CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<User>(HttpMethod.Put, "users/me", body: body, cancellationToken: cancellationToken);
		}

		/// <summary>PUT users/me/password</summary>
		public Task ChangePasswordAsync(PasswordChange body, CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync(HttpMethod.Put, "users/me/password", body: body, cancellationToken: cancellationToken);
		}

		/// <summary>PUT users/me/avatar, the image as multipart form field "file".</summary>
		public async Task UploadAvatarAsync(Stream image, string fileName, CancellationToken cancellationToken = default)
		{
			using var content = new MultipartFormDataContent();
			content.Add(new StreamContent(image), "file", fileName);
			await Configuration.ApiClient.CallApiAsync(HttpMethod.Put, "users/me/avatar", content: content, cancellationToken: cancellationToken);
		}

		/// <summary>DELETE users/me/avatar</summary>
		public Task DeleteAvatarAsync(CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync(HttpMethod.Delete, "users/me/avatar", cancellationToken: cancellationToken);
		}
	}
}
