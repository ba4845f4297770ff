using System.Text;
using NLog;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;

namespace CYTEREN.Domain.Services.Phone;

/// <summary>
/// Converts phone numbers by the line configuration of the phone server (own country and area
/// code, the public access prefix that dials out, the length of internal numbers and the internal
/// number ranges), which arrives as UciGlobalLineConfigurationEvent. National numbers start with
/// the trunk prefix "0", international ones with "+" or "00". Until the configuration is known,
/// numbers are only cleaned.
/// </summary>
public class PhoneNumberConverterService : IPhoneNumberConverterService, IEventReceiver
{
    private const string TrunkPrefix = "0";
    private const string InternationalPrefix = "00";

    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();
    private static readonly string[] UriSchemes = { "tel:", "callto:", "sip:" };

    private UciGlobalLineConfigurationEvent? _lineConfiguration;

    public bool HideOwnCountryCode { get; set; }

    public List<EventTypeFilter> EventTypeFilters { get; } = [EventTypeFilter.OwnStateAndSettingsEvents];

    public List<EventType> EventTypes { get; } = [EventType.UciGlobalLineConfigurationEvent];

    public PhoneNumberConverterService(bool hideOwnCountryCode, IEventService? eventService = null)
    {
        HideOwnCountryCode = hideOwnCountryCode;
        (eventService ?? Locator.Current.GetService<IEventService>())?.Register(this);
    }

    public Task OnEventReceived(EventBase eventBase)
    {
        if (eventBase is UciGlobalLineConfigurationEvent lineConfiguration)
        {
            Logger.Info($"Country code: {lineConfiguration.CountryCode}, area code: {lineConfiguration.AreaCode}, " +
                        $"public access prefix: {lineConfiguration.PublicAccessPrefix}, internal number length: {lineConfiguration.InternalNumberLength}");
            _lineConfiguration = lineConfiguration;
        }

        return Task.CompletedTask;
    }

    public void CleanUpData(bool userChanged)
    {
        _lineConfiguration = null;
    }

    /// <summary>
    /// Drops a tel:, callto: or sip: prefix (and the domain of a SIP address), the "(0)" of
    /// "+49 (0)30 …" and every character that is not a digit, '*', '#' or a leading '+'. Text with
    /// letters is no number and gives an empty string. The rules are the same for every source.
    /// </summary>
    public string CleanAndFixDialString(string number, PhoneNumberSource phoneNumberSource)
    {
        if (string.IsNullOrWhiteSpace(number))
        {
            return string.Empty;
        }

        var value = number.Trim();
        foreach (var scheme in UriSchemes.Where(scheme => value.StartsWith(scheme, StringComparison.OrdinalIgnoreCase)))
        {
            value = value.Substring(scheme.Length);
            var at = value.IndexOf('@');
            value = at >= 0 ? value.Substring(0, at) : value;
        }

        if (value.StartsWith('+'))
        {
            value = value.Replace("(0)", string.Empty);
        }

        if (value.Any(char.IsLetter))
        {
            return string.Empty;
        }

        var dialString = new StringBuilder(value.Length);
        foreach (var c in value)
        {
            if (char.IsDigit(c) || c is '*' or '#' || (c == '+' && dialString.Length == 0))
            {
                dialString.Append(c);
            }
        }

        return dialString.ToString();
    }

    /// <summary>
    /// "+4930123" and "004930123" show as "030123" when the own country code is 49 and
    /// HideOwnCountryCode is set; any other number stays as it is.
    /// </summary>
    public string StripOwnCountryCodeIfConfigured(string number, PhoneNumberSource phoneNumberSource)
    {
        if (!HideOwnCountryCode || string.IsNullOrEmpty(number))
        {
            return number;
        }

        return StripOwnCountryCode(number.Trim()) ?? number;
    }

    /// <summary>
    /// phoneNumber is the cleaned number without the public access prefix, normalizedNumber its
    /// canonical form (+country code area code number; internal numbers get the prefix of their
    /// number range, service numbers stay as they are) and convertedNumber the canonical form
    /// without the own country code.
    /// </summary>
    public void ConvertPhoneNumber(string number, PhoneNumberSource phoneNumberSource, out string phoneNumber, out string convertedNumber,
        out string normalizedNumber)
    {
        var lineConfiguration = _lineConfiguration;
        phoneNumber = CleanAndFixDialString(number, phoneNumberSource);

        var publicAccessPrefix = lineConfiguration?.PublicAccessPrefix;
        if (!string.IsNullOrEmpty(publicAccessPrefix) && phoneNumber.Length > publicAccessPrefix.Length
                                                      && phoneNumber.StartsWith(publicAccessPrefix, StringComparison.Ordinal)
                                                      && !IsInternalNumber(phoneNumber, lineConfiguration!))
        {
            phoneNumber = phoneNumber.Substring(publicAccessPrefix.Length);
        }

        normalizedNumber = Normalize(phoneNumber, lineConfiguration);
        convertedNumber = StripOwnCountryCode(normalizedNumber) ?? normalizedNumber;
    }

    private string Normalize(string number, UciGlobalLineConfigurationEvent? lineConfiguration)
    {
        var countryCode = Digits(lineConfiguration?.CountryCode);
        if (string.IsNullOrEmpty(number) || number.StartsWith('+') || lineConfiguration == null)
        {
            return number;
        }

        if (number.StartsWith(InternationalPrefix, StringComparison.Ordinal))
        {
            return "+" + number.Substring(InternationalPrefix.Length);
        }

        if (lineConfiguration.ServiceNumbers?.Contains(number) == true)
        {
            return number;
        }

        if (IsInternalNumber(number, lineConfiguration))
        {
            var numberRange = lineConfiguration.UciNumberRanges?.FirstOrDefault(range => IsInRange(number, range));
            return numberRange != null ? numberRange.Prefix + number : number;
        }

        if (string.IsNullOrEmpty(countryCode))
        {
            return number;
        }

        if (number.StartsWith(TrunkPrefix, StringComparison.Ordinal))
        {
            return "+" + countryCode + number.Substring(TrunkPrefix.Length);
        }

        var areaCode = Digits(lineConfiguration.AreaCode).TrimStart('0');
        return string.IsNullOrEmpty(areaCode) ? number : "+" + countryCode + areaCode + number;
    }

    /// <summary>
    /// The national form of a number with the own country code; null for any other number.
    /// </summary>
    private string? StripOwnCountryCode(string number)
    {
        var countryCode = Digits(_lineConfiguration?.CountryCode);
        if (string.IsNullOrEmpty(countryCode))
        {
            return null;
        }

        foreach (var prefix in new[] { "+" + countryCode, InternationalPrefix + countryCode })
        {
            if (number.StartsWith(prefix, StringComparison.Ordinal) && number.Length > prefix.Length)
            {
                return TrunkPrefix + number.Substring(prefix.Length).Replace("(0)", string.Empty).TrimStart(' ');
            }
        }

        return null;
    }

    private static bool IsInternalNumber(string number, UciGlobalLineConfigurationEvent lineConfiguration)
    {
        if (lineConfiguration.UciNumberRanges?.Any(range => IsInRange(number, range)) == true)
        {
            return true;
        }

        return lineConfiguration.InternalNumberLength > 0 && number.Length <= lineConfiguration.InternalNumberLength
                                                          && number.All(char.IsDigit);
    }

    private static bool IsInRange(string number, UciNumberRange numberRange)
    {
        if (!long.TryParse(number, out var value) || !long.TryParse(numberRange.RangeStart, out var start)
                                                  || !long.TryParse(numberRange.RangeEnd, out var end))
        {
            return false;
        }

        return number.Length == numberRange.RangeStart.Length && value >= start && value <= end;
    }

    private static string Digits(string? value)
    {
        return new string((value ?? string.Empty).Where(char.IsDigit).ToArray());
    }
}
