using CYTEREN.Domain.Models.Phone;

namespace CYTEREN.Domain.Services.Phone.Interfaces;

/// <summary>
/// Turns phone numbers from their sources into dialable and displayable forms.
/// </summary>
public interface IPhoneNumberConverterService
{
    /// <summary>
    /// Whether numbers are shown without the own country code.
    /// </summary>
    bool HideOwnCountryCode { get; set; }

    /// <summary>
    /// The number cleaned of what cannot be dialed, by the rules for its source.
    /// </summary>
    string CleanAndFixDialString(string number, PhoneNumberSource phoneNumberSource);

    /// <summary>
    /// The number for display: without the own country code when HideOwnCountryCode is set.
    /// </summary>
    string StripOwnCountryCodeIfConfigured(string number, PhoneNumberSource phoneNumberSource);

    /// <summary>
    /// The number as dialed, converted and normalized.
    /// </summary>
    void ConvertPhoneNumber(string number, PhoneNumberSource phoneNumberSource, out string phoneNumber, out string convertedNumber, out string normalizedNumber);
}
