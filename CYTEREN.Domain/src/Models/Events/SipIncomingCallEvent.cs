/*
 * Carries the ids and headers of an incoming SIP call as a call event, copying them from a
 * SipIncomingCallInfo and logging them at debug level.
 */
using SolvaRia.Utils.Utils;

namespace CYTEREN.Domain.Models.Events;

public class SipIncomingCallEvent : EventBase
{
   private static readonly NLog.Logger Logger = NLogConfigurator.GetLogger4CurrentClass();
   public override EventType EventType => EventType.SipIncomingCallEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.CallEvents;

   public int PjAccountId { get; set; }
   public int PjCallId { get; set; }
   public string SipCallId { get; set; }
   public string UciCallId { get; set; }
   public string? AlertInfoHeader { get; set; }

   public string? AssertedIdentity { get; set; }

   public SipIncomingCallEvent(SipIncomingCallInfo sipCall)
   {
      SipCallId = sipCall.SipCallId;
      PjAccountId = sipCall.AccountId;
      PjCallId = sipCall.CallId;
      AssertedIdentity = sipCall.AssertedIdentity;
      UciCallId = sipCall.UciCallId;
      AlertInfoHeader = sipCall.AlertInfoHeader;
      Logger.Debug($"SIP incoming call event: {SipCallId}, AccountId {PjAccountId}, CallId {PjCallId}");
      
      // Optional values are logged only when non-empty.
      if (!string.IsNullOrEmpty(UciCallId))
         Logger.Debug("Related UCI Call ID: " + UciCallId);
      if (!string.IsNullOrEmpty(AssertedIdentity))
         Logger.Debug("Asserted identity: " + AssertedIdentity);
      if (!string.IsNullOrEmpty(AlertInfoHeader))
         Logger.Debug("AlertInfoHeader: " + AlertInfoHeader);
   }

   /// <summary>
   /// Leaves every property at its default value.
   /// </summary>
   public SipIncomingCallEvent()
   { }
}
