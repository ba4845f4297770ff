/*
 * Converts a server Block into editable AddressBookAttribute objects and back; ToBlock builds a
 * new Block from each attribute's current value, in the same order.
 */
using IO.Swagger.Model;

namespace CYTEREN.Domain.Models.Uci.AddressBook;

/// <summary>
/// A titled group of fields of an address book entry.
/// </summary>
public class AddressBookEntryBlock
{
    public string BlockName { get; }
    public string BlockResourceKey { get; }
    public List<AddressBookAttribute> BlockAttributes { get; }

    public AddressBookEntryBlock(Block block)
    {
        BlockName = block.Name ?? string.Empty;
        BlockResourceKey = block.ResourceKey ?? string.Empty;
        // A block without attributes gets an empty list, so BlockAttributes is never null.
        BlockAttributes = (block.Attributes ?? new List<IO.Swagger.Model.Attribute>())
                          .Select(attribute => new AddressBookAttribute(attribute))
                          .ToList();
    }

    public Block ToBlock() => new(BlockAttributes.Select(attribute => attribute.ToAttribute()).ToList(), BlockName, BlockResourceKey);
}
