namespace CYTEREN.Domain.Models.Phone;

/// <summary>
/// Where a phone number comes from; the converter cleans a number by the rules of its source.
/// </summary>
public enum PhoneNumberSource
{
    Unknown,
    Manual,
    Clipboard,
    AddressBook,
    CallList,
    PhoneCallList,
    RecentCalls,
    PortalRecent,
    CallerId,
    ChatMail,
    Consultation,
    EverywhereAsText,
    Fax,
    FormRelated,
    OutlookResult,
    PhoneCommandLineArgs,
    PlaceCall,
    Search,
    QuickSearchResult,
    AutomaticInternal
}
