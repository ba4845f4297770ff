using CYTEREN.Domain.Models.Uci.AddressBook;

namespace CYTEREN.Domain.Models.Various.Proxies;

/// <summary>
/// What the address book list loads: the entries of a tag (none or All: every entry) that match
/// the search term, in the given order.
/// </summary>
public class AddressBookFilter
{
    public AddressBookTag? AddressBookTag { get; }
    public string SearchTerm { get; }
    public SortBy SortBy { get; }

    public AddressBookFilter(AddressBookTag? addressBookTag, string? searchTerm, SortBy? sortBy)
    {
        AddressBookTag = addressBookTag;
        SearchTerm = searchTerm ?? string.Empty;
        SortBy = sortBy ?? new SortBy(SortByProperty.Name);
    }
}
