using CYTEREN.Domain.Models.Phone;

namespace CYTEREN.Domain.Models.Uci.AddressBook;

/// <summary>
/// A phone or fax number of a contact with its kind.
/// </summary>
public class UciPhoneNumber
{
    public string Number { get; }
    public UciPhoneNumberType NumberType { get; }

    public UciPhoneNumber(string number, UciPhoneNumberType numberType)
    {
        Number = number;
        NumberType = numberType;
    }
}
