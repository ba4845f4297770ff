/*
 * Wraps one server attribute so a form can edit its Value and show validation. Each real change to
 * Value raises PropertyChanged and re-runs Validate, which keeps at most one error message. Only
 * when that message changes does Validate raise ErrorsChanged and a HasErrors change. ToAttribute
 * builds a new server attribute from the original id, key and display name and the current value.
 */
using System.Collections;
using System.ComponentModel;
using System.Text.RegularExpressions;
using IO.Swagger.Model;
using Attribute = IO.Swagger.Model.Attribute;

namespace CYTEREN.Domain.Models.Uci.AddressBook;

/// <summary>
/// One field of an address book entry, edited in place. A value that does not fit the field's
/// kind is an error: an e-mail address needs one '@' with text on both sides, a phone or fax number
/// may hold only digits, '+', spaces and the separators - / ( ). An empty value is no error.
/// </summary>
public class AddressBookAttribute : INotifyPropertyChanged, INotifyDataErrorInfo
{
    /// <summary>
    /// One '@' with no whitespace anywhere and at least one character on each side: "a@b" matches,
    /// while "a@b@c" and "a b@c" do not.
    /// </summary>
    private static readonly Regex EmailPattern = new(@"^[^@\s]+@[^@\s]+$");
    /// <summary>
    /// An optional leading '+', then one or more digits, spaces, parentheses, slashes or hyphens:
    /// "+49 (30) 123-45" matches, while "123x" and "1+2" do not.
    /// </summary>
    private static readonly Regex PhoneNumberPattern = new(@"^\+?[0-9 ()/\-]+$");

    private string? _value;
    private string? _error;

    public string? Id { get; }
    public Attribute.DisplayKeyEnum? DisplayKey { get; }
    public string I18nDisplayName { get; }

    public string? Value
    {
        get => _value;
        set
        {
            // An unchanged value raises nothing and skips validation.
            if (_value == value)
            {
                return;
            }

            _value = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            Validate();
        }
    }

    public bool IsPhoneNumber => DisplayKey is Attribute.DisplayKeyEnum.TELBUSINESS or Attribute.DisplayKeyEnum.TELMOBILE
                                     or Attribute.DisplayKeyEnum.TELPRIVATE or Attribute.DisplayKeyEnum.TELFAX;

    public bool HasErrors => _error != null;

    public event PropertyChangedEventHandler? PropertyChanged;

    public event EventHandler<DataErrorsChangedEventArgs>? ErrorsChanged;

    public AddressBookAttribute(Attribute attribute)
    {
        Id = attribute.Id;
        DisplayKey = attribute.DisplayKey;
        I18nDisplayName = attribute.I18nDisplayName ?? string.Empty;
        // The field is set directly, so construction raises no PropertyChanged; Validate still
        // records an initial error, but no handler can be attached yet.
        _value = attribute.Value;
        Validate();
    }

    public IEnumerable GetErrors(string? propertyName)
    {
        // A null or empty property name, or "Value", returns the single error. Any other name, or
        // no error at all, gives an empty array.
        return _error != null && (string.IsNullOrEmpty(propertyName) || propertyName == nameof(Value))
                   ? new[] { _error }
                   : Array.Empty<string>();
    }

    public Attribute ToAttribute() => new(Id, DisplayKey, I18nDisplayName, Value);

    private void Validate()
    {
        string? error = null;
        if (!string.IsNullOrWhiteSpace(_value))
        {
            if (DisplayKey == Attribute.DisplayKeyEnum.EMAIL && !EmailPattern.IsMatch(_value.Trim()))
            {
                error = "Invalid e-mail address";
            }
            else if (IsPhoneNumber && !PhoneNumberPattern.IsMatch(_value.Trim()))
            {
                error = "Invalid phone number";
            }
        }

        // Events fire only when the message changes, so replacing one invalid phone number with
        // another raises nothing.
        if (error == _error)
        {
            return;
        }

        _error = error;
        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(nameof(Value)));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HasErrors)));
    }
}
