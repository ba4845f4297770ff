/*
 * Wraps the generated contacts API for the app: each public method first calls GetAuthTokenAsync,
 * which logs in when there is no token yet, and then sends one request through _contactsApi.
 * Search results come back as ResolvedContact, single entries as AddressBookEntryDetails, and tags
 * as AddressBookTag. The methods report failure in different ways. Search returns null, saving
 * returns false, and deleting returns the caught ApiException. Reading details, building a new
 * entry and reading tags let exceptions reach the caller.
 */
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using NLog;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Services.Rest.Interfaces;
using Attribute = IO.Swagger.Model.Attribute;

namespace CYTEREN.Domain.Services.Rest;

/// <summary>
/// The address book over the REST interface, after the REST login. Entry details are read anew on
/// each call: the card and the edit card dispose the details they get.
/// </summary>
public class RestContactsService : IRestContactsService
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private readonly IRestLoginService _restLoginService;
    private readonly ContactsApi _contactsApi;

    /// <summary>
    /// Without arguments, the login service comes from the Splat locator and the API gets a null
    /// configuration.
    /// </summary>
    public RestContactsService(IRestLoginService? restLoginService = null, Configuration? configuration = null)
    {
        _restLoginService = restLoginService ?? Locator.Current.GetService<IRestLoginService>()!;
        _contactsApi = new ContactsApi(configuration);
    }

    /// <summary>
    /// Null when the search failed.
    /// </summary>
    public async Task<List<ResolvedContact>> SearchAddressBookEntriesWithDetailsAsync(string searchTerm, int page, int pageSize, List<string> tagIds)
    {
        try
        {
            // The returned token is not used here; the call only makes sure a login has happened,
            // and it throws when there is no login, which the catch turns into null.
            await _restLoginService.GetAuthTokenAsync();
            var entries = await _contactsApi.SearchContactsAsync(searchTerm ?? string.Empty, page, pageSize, tagIds);
            // A null page from the server gives an empty list rather than null, so null stays
            // reserved for a failed search.
            return (entries ?? new List<AddressBookEntry>()).Select(ToResolvedContact).ToList();
        }
        catch (Exception e)
        {
            Logger.Error(e, $"Searching the address book for '{searchTerm}' failed");
            return null;
        }
    }

    public async Task<AddressBookEntryDetails> GetAddressBookEntryDetailsAsync(string contactId, bool reload)
    {
        await _restLoginService.GetAuthTokenAsync();
        // There is no catch here, so a failed login or request reaches the caller as an exception.
        return new AddressBookEntryDetails(await _contactsApi.GetContactAsync(contactId));
    }

    public async Task<AddressBookEntryDetails> CreateAddressBookEntryConstructAsync(string name = null, string phoneNumber = null, string eMailAddress = null,
        bool lookUpExistingContact = false)
    {
        await _restLoginService.GetAuthTokenAsync();
        var entry = await _contactsApi.GetContactConstructAsync(name, phoneNumber, eMailAddress);
        // Unless the caller asks for the lookup, the construct is always marked as a new contact,
        // whatever the server said about an existing one.
        if (!lookUpExistingContact)
        {
            entry.IsExistingContact = false;
        }

        return new AddressBookEntryDetails(entry);
    }

    public async Task<bool> CreateOrUpdateAddressBookEntryDetailsAsync(AddressBookEntryDetails addressBookEntryDetails, bool isNewContact)
    {
        try
        {
            await _restLoginService.GetAuthTokenAsync();
            var entry = addressBookEntryDetails.ToAddressBookEntry();
            // The flag chooses the request: new entries go to CreateContactAsync, and existing
            // ones go to UpdateContactAsync under the entry's own Id.
            if (isNewContact)
            {
                await _contactsApi.CreateContactAsync(entry);
            }
            else
            {
                await _contactsApi.UpdateContactAsync(entry.Id, entry);
            }

            return true;
        }
        catch (Exception e)
        {
            Logger.Error(e, $"Saving the address book entry '{addressBookEntryDetails?.Id}' failed");
            return false;
        }
    }

    /// <summary>
    /// Returns null on success and the ApiException on failure; any other exception, such as the
    /// one GetAuthTokenAsync throws without a login, is not caught.
    /// </summary>
    public async Task<ApiException> DeleteContactsAsync(List<string> contactIds)
    {
        try
        {
            await _restLoginService.GetAuthTokenAsync();
            await _contactsApi.DeleteContactsAsync(contactIds);
            return null;
        }
        catch (ApiException e)
        {
            Logger.Error(e, $"Deleting the address book entries {string.Join(", ", contactIds)} failed");
            return e;
        }
    }

    public async Task<List<AddressBookTag>> GetAddressBookTagsAsync()
    {
        await _restLoginService.GetAuthTokenAsync();
        var tags = await _contactsApi.GetTagsAsync();
        return (tags ?? new List<Tag>()).Select(tag => new AddressBookTag(tag)).ToList();
    }

    /// <summary>
    /// Names, e-mail addresses and numbers from the entry's fields by their kind; an entry without
    /// first name, last name and company keeps its name as last name.
    /// </summary>
    private static ResolvedContact ToResolvedContact(AddressBookEntry entry)
    {
        // Fields from all blocks are flattened in block order, and blank values are dropped, so
        // FirstValue finds the first non-blank value of its kind.
        var attributes = (entry.Blocks ?? new List<Block>())
                         .SelectMany(block => block.Attributes ?? new List<Attribute>())
                         .Where(attribute => !string.IsNullOrWhiteSpace(attribute.Value))
                         .ToList();

        string FirstValue(Attribute.DisplayKeyEnum displayKey) =>
            attributes.FirstOrDefault(attribute => attribute.DisplayKey == displayKey)?.Value ?? string.Empty;

        // The numbers are grouped by the order of the kinds passed, not by their order in the
        // entry. For example, a mobile number in block 1 and a business number in block 2 give
        // [business, mobile].
        List<UciPhoneNumber> Numbers(params (Attribute.DisplayKeyEnum DisplayKey, UciPhoneNumberType NumberType)[] kinds) =>
            kinds.SelectMany(kind => attributes.Where(attribute => attribute.DisplayKey == kind.DisplayKey)
                                               .Select(attribute => new UciPhoneNumber(attribute.Value, kind.NumberType)))
                 .ToList();

        var resolvedContact = new ResolvedContact
        {
            Id = entry.Id,
            FirstName = FirstValue(Attribute.DisplayKeyEnum.FIRSTNAME),
            LastName = FirstValue(Attribute.DisplayKeyEnum.LASTNAME),
            Company = FirstValue(Attribute.DisplayKeyEnum.COMPANY),
            EMailAddresses = attributes.Where(attribute => attribute.DisplayKey == Attribute.DisplayKeyEnum.EMAIL)
                                       .Select(attribute => attribute.Value)
                                       .ToList(),
            PhoneNumbers = Numbers((Attribute.DisplayKeyEnum.TELBUSINESS, UciPhoneNumberType.Business),
                                   (Attribute.DisplayKeyEnum.TELMOBILE, UciPhoneNumberType.Mobile),
                                   (Attribute.DisplayKeyEnum.TELPRIVATE, UciPhoneNumberType.Private)),
            FaxNumbers = Numbers((Attribute.DisplayKeyEnum.TELFAX, UciPhoneNumberType.Fax))
        };

        // Only when the contact's Name comes out empty does the entry's own name replace LastName,
        // and a null name becomes an empty string.
        if (string.IsNullOrEmpty(resolvedContact.Name))
        {
            resolvedContact.LastName = entry.Name ?? string.Empty;
        }

        return resolvedContact;
    }
}
