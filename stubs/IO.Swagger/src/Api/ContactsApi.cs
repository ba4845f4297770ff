// Stand-in for the phone server's generated REST client: the address book: entries and tags.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
	public class ContactsApi
	{
		public ContactsApi(Configuration configuration = null)
		{
			Configuration = configuration ?? Configuration.Default;
		}

		public Configuration Configuration { get; set; }

		/// <summary>GET contacts?search=&amp;page=&amp;pageSize=&amp;tagId=…, the matching entries with all their fields.</summary>
		public Task<List<AddressBookEntry>> SearchContactsAsync(string search, int? page = null, int? pageSize = null, List<string> tagIds = null,
			CancellationToken cancellationToken = default)
		{
			var query = new List<KeyValuePair<string, string>>
			{
				new("search", search),
				new("page", page?.ToString(CultureInfo.InvariantCulture)),
				new("pageSize", pageSize?.ToString(CultureInfo.InvariantCulture))
			};
			query.AddRange((tagIds ?? new List<string>()).Select(tagId => new KeyValuePair<string, string>("tagId", tagId)));
			return Configuration.ApiClient.CallApiAsync<List<AddressBookEntry>>(HttpMethod.Get, "contacts", query, cancellationToken: cancellationToken);
		}

		/// <summary>GET contacts/{id}</summary>
		public Task<AddressBookEntry> GetContactAsync(string id, CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<AddressBookEntry>(HttpMethod.Get, "contacts/" + ApiClient.EscapePathSegment(id), cancellationToken: cancellationToken);
		}

		/// <summary>
		/// GET contacts/construct?name=&amp;phoneNumber=&amp;eMailAddress=, a new entry with all fields, prefilled with the given
		/// values; IsExistingContact tells whether the server already holds a contact for them.
		/// </summary>
		public Task<AddressBookEntry> GetContactConstructAsync(string name = null, string phoneNumber = null, string eMailAddress = null,
			CancellationToken cancellationToken = default)
		{
			var query = new List<KeyValuePair<string, string>>
			{
				new("name", name),
				new("phoneNumber", phoneNumber),
				new("eMailAddress", eMailAddress)
			};
			return Configuration.ApiClient.CallApiAsync<AddressBookEntry>(HttpMethod.Get, "contacts/construct", query, cancellationToken: cancellationToken);
		}

		/// <summary>POST contacts</summary>
		public Task<AddressBookEntry> CreateContactAsync(AddressBookEntry body, CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<AddressBookEntry>(HttpMethod.Post, "contacts", body: body, cancellationToken: cancellationToken);
		}

		/// <summary>PUT contacts/{id}</summary>
		public Task<AddressBookEntry> UpdateContactAsync(string id, AddressBookEntry body, CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<AddressBookEntry>(HttpMethod.Put, "contacts/" + ApiClient.EscapePathSegment(id), body: body,
				cancellationToken: cancellationToken);
		}

		/// <summary>DELETE contacts?id=…</summary>
		public Task DeleteContactsAsync(List<string> ids, CancellationToken cancellationToken = default)
		{
			var query = ids.Select(id => new KeyValuePair<string, string>("id", id));
			return Configuration.ApiClient.CallApiAsync(HttpMethod.Delete, "contacts", query, cancellationToken: cancellationToken);
		}

		/// <summary>GET contacts/tags</summary>
		public Task<List<Tag>> GetTagsAsync(CancellationToken cancellationToken = default)
		{
			return Configuration.ApiClient.CallApiAsync<List<Tag>>(HttpMethod.Get, "contacts/tags", cancellationToken: cancellationToken);
		}
	}
}
