namespace CYTEREN.Domain.Models.Various.Proxies;

/// <summary>
/// Sort order of the address book list: the field and the direction.
/// </summary>
public class SortBy
{
    public SortByProperty Property { get; }
    public bool IsAscending { get; }

    public SortBy(SortByProperty property, bool isAscending = true)
    {
        Property = property;
        IsAscending = isAscending;
    }

    public override bool Equals(object? obj) => obj is SortBy other && other.Property == Property && other.IsAscending == IsAscending;

    public override int GetHashCode() => HashCode.Combine(Property, IsAscending);
}
