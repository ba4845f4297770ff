/*
 * Delivers XMPP connection settings as an internal event; the settings are fixed at construction.
 */
namespace CYTEREN.Domain.Models.Events;

public class XmppConfigurationEvent : EventBase
{
   public ConnectionSettings Configuration { get; }

   public override EventType EventType => EventType.XmppConfigurationEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.InternalEvents;

   public XmppConfigurationEvent(ConnectionSettings configuration)
   {
      Configuration = configuration;
   }
}
