/*
 * Carries the global line settings (country code, area code, access prefix, internal number
 * length, service numbers and number ranges) as an own-state event.
 */
using CYTEREN.Domain.Models.Phone;

namespace CYTEREN.Domain.Models.Events;

public class UciGlobalLineConfigurationEvent : EventBase
{
   public string CountryCode { get; }
   public string AreaCode { get; }
   public string PublicAccessPrefix { get; }
   public int InternalNumberLength { get; set; }
   public List<string> ServiceNumbers { get; }
   public List<UciNumberRange> UciNumberRanges { get; }

   public override EventType EventType => EventType.UciGlobalLineConfigurationEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.OwnStateAndSettingsEvents;

   public UciGlobalLineConfigurationEvent(string countryCode, string areaCode, string publicAccessPrefix, 
      int internalNumberLength, List<string> serviceNumbers, List<UciNumberRange> uciNumberRanges)
   {
      CountryCode = countryCode;
      AreaCode = areaCode;
      PublicAccessPrefix = publicAccessPrefix;
      InternalNumberLength = internalNumberLength;
      // The lists are stored by reference, so later changes to the caller's lists show up here
      // too.
      ServiceNumbers = serviceNumbers;
      UciNumberRanges = uciNumberRanges;
   }
}
