// Stand-in for the phone server's generated REST client: sends the API classes' requests as JSON over HTTP.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace IO.Swagger.Client
{
	public class ApiClient
	{
		private static readonly HttpClient HttpClient = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

		/// <summary>camelCase names, enums as their names, null values left out.</summary>
		public static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings
		{
			ContractResolver = new CamelCasePropertyNamesContractResolver(),
			NullValueHandling = NullValueHandling.Ignore,
			Converters = { new StringEnumConverter() }
		};

		public ApiClient(Configuration configuration = null)
		{
			Configuration = configuration ?? Configuration.Default;
		}

		public Configuration Configuration { get; }

		public string Serialize(object value)
		{
			return JsonConvert.SerializeObject(value, SerializerSettings);
		}

		public T Deserialize<T>(string json)
		{
			return string.IsNullOrWhiteSpace(json) ? default : JsonConvert.DeserializeObject<T>(json, SerializerSettings);
		}

		/// <summary>Sends the request and reads the JSON answer as T; an empty answer gives default(T).</summary>
		public async Task<T> CallApiAsync<T>(HttpMethod method, string path, IEnumerable<KeyValuePair<string, string>> queryParams = null,
			object body = null, HttpContent content = null, CancellationToken cancellationToken = default)
		{
			var answer = await SendAsync(method, path, queryParams, body, content, cancellationToken).ConfigureAwait(false);
			return Deserialize<T>(answer);
		}

		/// <summary>Sends the request and ignores the answer's body.</summary>
		public async Task CallApiAsync(HttpMethod method, string path, IEnumerable<KeyValuePair<string, string>> queryParams = null,
			object body = null, HttpContent content = null, CancellationToken cancellationToken = default)
		{
			await SendAsync(method, path, queryParams, body, content, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>BasePath + "/" + path, with the query parameters escaped; null values are left out.</summary>
		public Uri BuildUri(string path, IEnumerable<KeyValuePair<string, string>> queryParams)
		{
			var uri = new StringBuilder(Configuration.BasePath.TrimEnd('/')).Append('/').Append(path.TrimStart('/'));
			var query = (queryParams ?? Enumerable.Empty<KeyValuePair<string, string>>())
				.Where(parameter => parameter.Value != null)
				.Select(parameter => Uri.EscapeDataString(parameter.Key) + "=" + Uri.EscapeDataString(parameter.Value))
				.ToList();
			if (query.Count > 0)
			{
				uri.Append('?').Append(string.Join("&", query));
			}

			return new Uri(uri.ToString());
		}

		/// <summary>Escapes a value for use as one path segment.</summary>
		public static string EscapePathSegment(object value)
		{
			return Uri.EscapeDataString(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty);
		}

		private async Task<string> SendAsync(HttpMethod method, string path, IEnumerable<KeyValuePair<string, string>> queryParams,
			object body, HttpContent content, CancellationToken cancellationToken)
		{
			using var request = new HttpRequestMessage(method, BuildUri(path, queryParams));
			request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
			foreach (var header in Configuration.DefaultHeader)
			{
				request.Headers.TryAddWithoutValidation(header.Key, header.Value);
			}

			if (!string.IsNullOrEmpty(Configuration.AccessToken))
			{
				request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Configuration.AccessToken);
			}

			request.Content = content ?? (body == null ? null : new StringContent(Serialize(body), Encoding.UTF8, "application/json"));

			using var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
			timeout.CancelAfter(Configuration.Timeout);

			HttpResponseMessage response;
			try
			{
				response = await HttpClient.SendAsync(request, timeout.Token).ConfigureAwait(false);
			}
			catch (HttpRequestException e)
			{
				throw new ApiException(0, $"Error calling {path}: {e.Message}");
			}
			catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
			{
				throw new ApiException(0, $"Error calling {path}: no answer within {Configuration.Timeout} ms");
			}

			using (response)
			{
				var answer = await response.Content.ReadAsStringAsync(timeout.Token).ConfigureAwait(false);
				// A status outside 2xx throws ApiException here, in this stub; the generated
				// Swagger client's CallApi hands the response back, and the API classes raise the
				// error through the configuration's exception factory.
				if (!response.IsSuccessStatusCode)
				{
					throw new ApiException((int)response.StatusCode, $"Error calling {path}: {(int)response.StatusCode} {response.ReasonPhrase}", answer);
				}

				return answer;
			}
		}
	}
}
