namespace CYTEREN.Domain.Models.Phone;

/// <summary>
/// How a phone number is handed to other programs: International is the normalized number with
/// the country code (+49...), National the number as it is dialed in the own country.
/// </summary>
public enum PhoneNumberFormat
{
    International,
    National
}
