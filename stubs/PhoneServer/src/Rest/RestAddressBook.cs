// Plain stand-in for the phone server: the address book of its REST interface (contacts), shared by all users, in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using IO.Swagger.Model;
using Attribute = IO.Swagger.Model.Attribute;

namespace PhoneServer.Rest;

/// <summary>
/// The entries that users created, under the ids 1, 2, …. A new entry is built with the fields of the kinds the client
/// knows (names, phone numbers, e-mail address); the name of a saved entry is made from its first and last name or its
/// company. No tags are set up, so the tag list is empty.
/// </summary>
internal sealed class RestAddressBook
{
    private static readonly Attribute.DisplayKeyEnum[] PhoneKinds =
        [Attribute.DisplayKeyEnum.TELBUSINESS, Attribute.DisplayKeyEnum.TELMOBILE, Attribute.DisplayKeyEnum.TELPRIVATE, Attribute.DisplayKeyEnum.TELFAX];

    private readonly SortedDictionary<int, AddressBookEntry> _entries = new();
    private int _lastId;

    /// <summary>The path after "contacts".</summary>
    public (int Status, object Answer) Handle(string method, string[] segments, NameValueCollection query, byte[] body)
    {
        switch (method, segments)
        {
            case ("GET", []):
                var search = query["search"] ?? string.Empty;
                var tagIds = query.GetValues("tagId") ?? [];
                var page = int.TryParse(query["page"], out var pageNumber) ? pageNumber : 0;
                var pageSize = int.TryParse(query["pageSize"], out var size) ? size : _entries.Count;
                return (200, _entries.Values
                                     .Where(entry => Attributes(entry).Select(attribute => attribute.Value).Prepend(entry.Name).Any(value => value?.Contains(search, StringComparison.OrdinalIgnoreCase) == true))
                                     .Where(entry => tagIds.Length == 0 || entry.Tags?.Any(tag => tagIds.Contains(tag.Id)) == true)
                                     .OrderBy(entry => entry.Name, StringComparer.CurrentCultureIgnoreCase)
                                     .Skip(page * pageSize).Take(pageSize).ToList());
            case ("GET", ["tags"]):
                return (200, new List<Tag>());
            case ("GET", ["construct"]):
                return (200, Construct(query["name"], query["phoneNumber"], query["eMailAddress"]));
            case ("GET", [var id]):
                return Find(id, out var found) ? (200, found) : (404, null);
            case ("POST", []):
                return (200, Save(++_lastId, RestApi.Read<AddressBookEntry>(body)));
            case ("PUT", [var id]):
                return Find(id, out _) ? (200, Save(int.Parse(id), RestApi.Read<AddressBookEntry>(body))) : (404, null);
            case ("DELETE", []):
                var ids = query.GetValues("id") ?? [];
                if (ids.Length == 0 || !ids.All(candidate => Find(candidate, out _)))
                {
                    return (404, null);
                }

                Array.ForEach(ids, candidate => _entries.Remove(int.Parse(candidate)));
                return (204, null);
            default:
                return (404, null);
        }
    }

    private bool Find(string id, out AddressBookEntry entry)
    {
        entry = null;
        return int.TryParse(id, out var key) && _entries.TryGetValue(key, out entry);
    }

    private AddressBookEntry Save(int id, AddressBookEntry entry)
    {
        string Value(Attribute.DisplayKeyEnum displayKey) => Attributes(entry).FirstOrDefault(attribute => attribute.DisplayKey == displayKey)?.Value?.Trim();

        var name = $"{Value(Attribute.DisplayKeyEnum.FIRSTNAME)} {Value(Attribute.DisplayKeyEnum.LASTNAME)}".Trim();
        entry.Name = name.Length > 0 ? name : Value(Attribute.DisplayKeyEnum.COMPANY) is { Length: > 0 } company ? company : entry.Name;
        entry.Id = id.ToString();
        entry.Editable = true;
        entry.IsExistingContact = null;
        _entries[id] = entry;
        return entry;
    }

    /// <summary>A new entry with every field, the name as last name, the number as business number; it exists when an entry holds that number or address.</summary>
    private AddressBookEntry Construct(string name, string phoneNumber, string eMailAddress)
    {
        Attribute Field(Attribute.DisplayKeyEnum displayKey, string key, string value = null) =>
            new(displayKey.ToString().ToLowerInvariant(), displayKey, "contact." + key, value);

        return new AddressBookEntry
        {
            Name = name ?? string.Empty,
            Editable = true,
            IsExistingContact = _entries.Values.SelectMany(Attributes).Any(attribute =>
                                    !string.IsNullOrEmpty(attribute.Value)
                                    && (PhoneKinds.Contains(attribute.DisplayKey.GetValueOrDefault()) && attribute.Value == phoneNumber
                                        || attribute.DisplayKey == Attribute.DisplayKeyEnum.EMAIL && attribute.Value == eMailAddress)),
            Tags = [],
            Blocks =
            [
                new Block([Field(Attribute.DisplayKeyEnum.FIRSTNAME, "firstname"), Field(Attribute.DisplayKeyEnum.LASTNAME, "lastname", name),
                           Field(Attribute.DisplayKeyEnum.COMPANY, "company")], "Name", "contact.block.name"),
                new Block([Field(Attribute.DisplayKeyEnum.TELBUSINESS, "phone.business", phoneNumber), Field(Attribute.DisplayKeyEnum.TELMOBILE, "phone.mobile"),
                           Field(Attribute.DisplayKeyEnum.TELPRIVATE, "phone.private"), Field(Attribute.DisplayKeyEnum.TELFAX, "phone.fax")], "Phone", "contact.block.phone"),
                new Block([Field(Attribute.DisplayKeyEnum.EMAIL, "email", eMailAddress)], "E-mail", "contact.block.email")
            ]
        };
    }

    private static IEnumerable<Attribute> Attributes(AddressBookEntry entry)
    {
        return (entry.Blocks ?? []).SelectMany(block => block.Attributes ?? []);
    }
}
