using IO.Swagger.Model;

namespace CYTEREN.Domain.Models.Uci.AddressBook;

/// <summary>
/// A tag (address book) that entries are filed under. All stands for no tag: every entry.
/// </summary>
public class AddressBookTag
{
    public static AddressBookTag All { get; } = new() { Id = string.Empty, Name = string.Empty, Alias = string.Empty };

    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Alias { get; set; } = string.Empty;

    public AddressBookTag()
    {
    }

    public AddressBookTag(Tag tag)
    {
        Id = tag.Id ?? string.Empty;
        Name = tag.Name ?? string.Empty;
        Alias = tag.Alias ?? string.Empty;
    }

    public Tag ToTag() => new() { Id = Id, Name = Name, Alias = Alias };

    public override bool Equals(object? obj) => obj is AddressBookTag other && other.Id == Id;

    public override int GetHashCode() => Id.GetHashCode();

    public override string ToString() => Name;
}
