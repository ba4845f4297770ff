/*
 * Keeps an address book entry editable. The server entry's tags and blocks are wrapped, and the
 * entry subscribes to each attribute's PropertyChanged. On every attribute change it recomputes
 * HasErrors, and a changed phone or e-mail value announces DefaultPhoneNumber or
 * DefaultEmailAddress. Dispose removes those subscriptions; the (id, isExistingContact)
 * constructor creates no blocks and subscribes to nothing. ToAddressBookEntry writes the current
 * state back in the server's form.
 */
using System.ComponentModel;
using IO.Swagger.Model;
using Attribute = IO.Swagger.Model.Attribute;

namespace CYTEREN.Domain.Models.Uci.AddressBook;

/// <summary>
/// An address book entry with all its fields, as the card shows and the edit card changes it.
/// HasErrors is true while any field holds an invalid value; it and the fields the card watches
/// announce their changes.
/// DefaultPhoneNumber and DefaultEmailAddress are the first filled phone number (business, mobile,
/// private) and e-mail address.
/// </summary>
public class AddressBookEntryDetails : INotifyPropertyChanged, IDisposable
{
    private bool _hasErrors;
    private string? _jabberId;
    private bool _editable;

    public string Id { get; }
    public string Name { get; set; }
    public int? AccountId { get; set; }
    public bool IsExistingContact { get; }
    public List<AddressBookTag> Tags { get; }
    public List<AddressBookEntryBlock> Blocks { get; }

    public string? JabberId
    {
        get => _jabberId;
        set => SetAndRaise(ref _jabberId, value, nameof(JabberId));
    }

    public bool Editable
    {
        get => _editable;
        set => SetAndRaise(ref _editable, value, nameof(Editable));
    }

    public bool HasErrors
    {
        get => _hasErrors;
        set => SetAndRaise(ref _hasErrors, value, nameof(HasErrors));
    }

    /// <summary>
    /// The key order sets the priority, whatever the order of the fields in the blocks: business
    /// comes before mobile, and mobile before private.
    /// </summary>
    public string? DefaultPhoneNumber => FirstValue(Attribute.DisplayKeyEnum.TELBUSINESS, Attribute.DisplayKeyEnum.TELMOBILE,
                                                    Attribute.DisplayKeyEnum.TELPRIVATE);

    public string? DefaultEmailAddress => FirstValue(Attribute.DisplayKeyEnum.EMAIL);

    /// <summary>
    /// Enumerated afresh on each use, in block order and then attribute order.
    /// </summary>
    public IEnumerable<AddressBookAttribute> Attributes => Blocks.SelectMany(block => block.BlockAttributes);

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// An entry without fields yet.
    /// </summary>
    public AddressBookEntryDetails(string id, bool isExistingContact)
    {
        Id = id;
        Name = string.Empty;
        IsExistingContact = isExistingContact;
        Tags = new List<AddressBookTag>();
        Blocks = new List<AddressBookEntryBlock>();
    }

    public AddressBookEntryDetails(AddressBookEntry addressBookEntry)
    {
        Id = addressBookEntry.Id ?? string.Empty;
        Name = addressBookEntry.Name ?? string.Empty;
        AccountId = addressBookEntry.AccountId;
        // These fields are set directly, so the constructor raises no change events.
        _jabberId = addressBookEntry.JabberId;
        _editable = addressBookEntry.Editable ?? false;
        IsExistingContact = addressBookEntry.IsExistingContact ?? false;
        Tags = (addressBookEntry.Tags ?? new List<Tag>()).Select(tag => new AddressBookTag(tag)).ToList();
        Blocks = (addressBookEntry.Blocks ?? new List<Block>()).Select(block => new AddressBookEntryBlock(block)).ToList();

        foreach (var attribute in Attributes)
        {
            // Subscriptions are made only here, so Dispose has to be called for the attributes to
            // stop holding this entry's handler.
            attribute.PropertyChanged += OnAttributeChanged;
        }

        // The initial error state is true when any loaded value already fails validation.
        HasErrors = Attributes.Any(attribute => attribute.HasErrors);
    }

    /// <summary>
    /// The entry as the server takes it, with the edited values and tags.
    /// </summary>
    public AddressBookEntry ToAddressBookEntry() => new()
    {
        Id = Id,
        Name = Name,
        AccountId = AccountId,
        JabberId = JabberId,
        Editable = Editable,
        IsExistingContact = IsExistingContact,
        Tags = Tags.Where(tag => !string.IsNullOrEmpty(tag.Id)).Select(tag => tag.ToTag()).ToList(),
        Blocks = Blocks.Select(block => block.ToBlock()).ToList()
    };

    public void Dispose()
    {
        foreach (var attribute in Attributes)
        {
            attribute.PropertyChanged -= OnAttributeChanged;
        }
    }

    private void OnAttributeChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Recomputed on every attribute notification, including the HasErrors change that an
        // attribute's Validate raises after a Value change.
        HasErrors = Attributes.Any(attribute => attribute.HasErrors);
        // Only Value changes can move a default number or address, so all other notifications stop
        // here.
        if (e.PropertyName != nameof(AddressBookAttribute.Value) || sender is not AddressBookAttribute attribute)
        {
            return;
        }

        // Any phone-kind attribute, fax included, announces DefaultPhoneNumber, and an e-mail
        // attribute announces DefaultEmailAddress. Other keys announce nothing.
        var changedProperty = attribute.IsPhoneNumber ? nameof(DefaultPhoneNumber)
                              : attribute.DisplayKey == Attribute.DisplayKeyEnum.EMAIL ? nameof(DefaultEmailAddress) : null;
        if (changedProperty != null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(changedProperty));
        }
    }

    private void SetAndRaise<T>(ref T field, T value, string propertyName)
    {
        // Values that are equal under the type's default comparer raise nothing.
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return;
        }

        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private string? FirstValue(params Attribute.DisplayKeyEnum[] displayKeys)
    {
        // Looks up the first non-blank value for each key in turn and returns the first one found.
        // For example, with an empty business field and a filled mobile field, the mobile value is
        // returned; with none filled, the result is null.
        return displayKeys.Select(displayKey => Attributes.FirstOrDefault(attribute => attribute.DisplayKey == displayKey
                                                                                        && !string.IsNullOrWhiteSpace(attribute.Value))?.Value)
                          .FirstOrDefault(value => value != null);
    }
}
