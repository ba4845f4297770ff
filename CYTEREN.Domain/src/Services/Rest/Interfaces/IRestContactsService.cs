using CYTEREN.Domain.Models.Uci.AddressBook;
using IO.Swagger.Client;

namespace CYTEREN.Domain.Services.Rest.Interfaces;

/// <summary>
/// The address book on the phone server's REST interface: search, entries and tags.
/// </summary>
public interface IRestContactsService
{
    /// <summary>
    /// One page of the entries that match the search term, limited to the given tags when tagIds is
    /// not null.
    /// </summary>
    Task<List<ResolvedContact>> SearchAddressBookEntriesWithDetailsAsync(string searchTerm, int page, int pageSize, List<string> tagIds);

    /// <summary>
    /// The entry with all its blocks; reload true fetches it anew after a change.
    /// </summary>
    Task<AddressBookEntryDetails> GetAddressBookEntryDetailsAsync(string contactId, bool reload);

    /// <summary>
    /// A new entry with all fields, prefilled with the given values. With lookUpExistingContact the
    /// server tells through IsExistingContact whether it already holds a contact for them.
    /// </summary>
    Task<AddressBookEntryDetails> CreateAddressBookEntryConstructAsync(string name = null, string phoneNumber = null, string eMailAddress = null, bool lookUpExistingContact = false);

    /// <summary>
    /// Creates the entry when isNewContact, otherwise updates it; false when the server refused.
    /// </summary>
    Task<bool> CreateOrUpdateAddressBookEntryDetailsAsync(AddressBookEntryDetails addressBookEntryDetails, bool isNewContact);

    /// <summary>
    /// Null when the entries were deleted, otherwise the server's error with its status code.
    /// </summary>
    Task<ApiException> DeleteContactsAsync(List<string> contactIds);

    Task<List<AddressBookTag>> GetAddressBookTagsAsync();
}
