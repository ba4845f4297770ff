using System.ComponentModel;
using System.Runtime.CompilerServices;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Uci.Interfaces;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

namespace CYTEREN.Domain.Models.Uci.FunctionKeys;

/// <summary>
/// A function key of the user and, for a busy lamp field key, the state of the colleague it shows.
/// The object is updated in place from the server's key, so whoever holds it sees the changes; each
/// changed property is announced, and the user state is updated in place as well.
/// </summary>
public class UciFunctionKey : INotifyPropertyChanged
{
    private string _name = string.Empty;
    private UciFunctionKeyType _keyType;
    private UciFunctionKeyState _state;
    private int _position;

    public event PropertyChangedEventHandler? PropertyChanged;

    public FunctionKey FunctionKey { get; private set; }

    public string Id { get; }

    public UciUserState UciUserState { get; } = new();

    public string Name
    {
        get => _name;
        private set => Set(ref _name, value);
    }

    public UciFunctionKeyType KeyType
    {
        get => _keyType;
        private set => Set(ref _keyType, value);
    }

    public UciFunctionKeyState State
    {
        get => _state;
        private set => Set(ref _state, value);
    }

    public int Position
    {
        get => _position;
        private set => Set(ref _position, value);
    }

    public string JabberId => FunctionKey.getChatId() ?? string.Empty;

    public string Email => FunctionKey.getEmail() ?? string.Empty;

    public List<string> EMailAddresses => string.IsNullOrEmpty(Email) ? new List<string>() : new List<string> { Email };

    public string InternalPhone => FunctionKey.getInternalPhoneNumber() ?? string.Empty;

    public List<UciPhoneNumber> PhoneNumbers => new[]
        {
            new UciPhoneNumber(InternalPhone, UciPhoneNumberType.Internal),
            new UciPhoneNumber(FunctionKey.getPhoneNumber() ?? string.Empty, UciPhoneNumberType.Business),
            new UciPhoneNumber(FunctionKey.getMobilePhoneNumber() ?? string.Empty, UciPhoneNumberType.Mobile),
            new UciPhoneNumber(FunctionKey.getHomePhoneNumber() ?? string.Empty, UciPhoneNumberType.Private)
        }
        .Where(number => !string.IsNullOrEmpty(number.Number))
        .ToList();

    public List<UciPhoneNumber> FaxNumbers => string.IsNullOrEmpty(FunctionKey.getFax())
        ? new List<UciPhoneNumber>()
        : new List<UciPhoneNumber> { new(FunctionKey.getFax(), UciPhoneNumberType.Fax) };

    /// <summary>
    /// The user id and the service are those of the list the key belongs to; the key itself
    /// carries all it shows.
    /// </summary>
    public UciFunctionKey(FunctionKey functionKey, string userId, IUciFunctionKeyService uciFunctionKeyService)
    {
        FunctionKey = functionKey;
        Id = functionKey.getId() ?? string.Empty;
        UpdateFunctionKey(functionKey);
    }

    /// <summary>
    /// Takes name, kind, state, position and user state from the server's key.
    /// </summary>
    public void UpdateFunctionKey(FunctionKey functionKey)
    {
        FunctionKey = functionKey;
        Name = functionKey.getName() ?? string.Empty;
        KeyType = ConvertKeyType(functionKey.getType());
        State = ConvertState(functionKey.getState(), KeyType);
        Position = functionKey.getPosition();
        UciUserState.Update(functionKey.getUserState());
    }

    /// <summary>
    /// The server's key types follow None in their order.
    /// </summary>
    public static UciFunctionKeyType ConvertKeyType(FunctionKeyType? functionKeyType)
    {
        return functionKeyType == null ? UciFunctionKeyType.None : (UciFunctionKeyType)(functionKeyType.ordinal() + 1);
    }

    /// <summary>
    /// The server's key states keep their order; a flashing busy lamp field key is
    /// DirectPickupRinging.
    /// </summary>
    public static UciFunctionKeyState ConvertState(FunctionKeyState? functionKeyState, UciFunctionKeyType keyType)
    {
        if (functionKeyState == null)
        {
            return UciFunctionKeyState.Invalid;
        }

        var state = (UciFunctionKeyState)functionKeyState.ordinal();
        return state == UciFunctionKeyState.Flashy && keyType == UciFunctionKeyType.System
            ? UciFunctionKeyState.DirectPickupRinging
            : state;
    }

    private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return;
        }

        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
