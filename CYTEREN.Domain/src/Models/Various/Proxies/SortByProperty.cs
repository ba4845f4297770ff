namespace CYTEREN.Domain.Models.Various.Proxies;

/// <summary>
/// The field the address book list is sorted by.
/// </summary>
public enum SortByProperty
{
    Name,
    FirstName,
    LastName,
    CompanyName
}
