namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// The kind of an event; receivers list the kinds they want in IEventReceiver.EventTypes.
/// UciConnectionState and UciConnectionStateChanged are other names of UciConnectionStateEvent,
/// RestConnectionState of RestConnectionStateEvent.
/// </summary>
public enum EventType
{
   LocalEvent,
   Error,
   FullData,
   EventReceiverChangedEvent,
   UciConnectionStateEvent,
   RestConnectionStateEvent,
   XmppConfigurationEvent,
   UciSoftPhoneConfigurationEvent,
   UciGlobalLineConfigurationEvent,
   UciCallStateEvent,
   UciConferenceCallStateEvent,
   UciCcbsEvent,
   UciCallListChangedEvent,
   UciFaxListChangedEvent,
   UciVoicemailListChangedEvent,
   UciMonitorListChangedEvent,
   UciMessageWaitingEvent,
   SipIncomingCallEvent,
   SipRegistrationStateEvent,
   AudioStateEvent,
   HeadsetActionEvent,
   AnyDeviceChangedEvent,

   UciConnectionState = UciConnectionStateEvent,
   UciConnectionStateChanged = UciConnectionStateEvent,
   RestConnectionState = RestConnectionStateEvent
}
