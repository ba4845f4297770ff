/*
 * Delivers a soft-phone configuration as an internal event; the configuration is fixed at
 * construction.
 */
using CYTEREN.Domain.Models.Uci.Phone;

namespace CYTEREN.Domain.Models.Events;

public class UciSoftPhoneConfigurationEvent : EventBase
{
   public UciSoftPhoneConfiguration Configuration { get; }

   public override EventType EventType => EventType.UciSoftPhoneConfigurationEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.InternalEvents;

   public UciSoftPhoneConfigurationEvent(UciSoftPhoneConfiguration configuration)
   {
      Configuration = configuration;
   }
}
