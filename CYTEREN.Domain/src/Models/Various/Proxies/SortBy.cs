namespace CYTEREN.Domain.Models.Various.Proxies;

/// <summary>
/// Sort order of the address book list: the field and the direction. Saved with a workspace's
/// address book filter, so XmlSerializer needs the parameterless constructor and the setters.
/// </summary>
public class SortBy
{
    public SortByProperty Property { get; set; }
    public bool IsAscending { get; set; }

    public SortBy()
    {
    }

    public SortBy(SortByProperty property, bool isAscending = true)
    {
        Property = property;
        IsAscending = isAscending;
    }

    public override bool Equals(object? obj) => obj is SortBy other && other.Property == Property && other.IsAscending == IsAscending;

    public override int GetHashCode() => HashCode.Combine(Property, IsAscending);
}
