/*
 * Reports one SIP account's registration result as a connection event, copying it from a
 * SipRegistrationState and logging it at debug level.
 */
using SolvaRia.Utils.Utils;

namespace CYTEREN.Domain.Models.Events;

public class SipRegistrationStateEvent : EventBase
{
   private static readonly NLog.Logger Logger = NLogConfigurator.GetLogger4CurrentClass();
   public override EventType EventType => EventType.SipRegistrationStateEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.ConnectionEvents;

   public int PjAccountId { get; set; }
   public bool IsRegistered { get; set; }
   public int SipStatusCode { get; set; }
   public string SipStatusText { get; set; }
   public int ErrorCode { get; set; }

   public SipRegistrationStateEvent(SipRegistrationState registrationState)
   {
      PjAccountId = registrationState.AccountId;
      IsRegistered = registrationState.IsRegistered;
      SipStatusCode = registrationState.SipStatusCode;
      SipStatusText = registrationState.SipStatusText;
      ErrorCode = registrationState.ErrorCode;
      Logger.Debug($"SIP registration event: Account {PjAccountId} registered: {IsRegistered}, StatusCode: {SipStatusCode} {SipStatusText}");

      // The error code is logged only when it is non-zero.
      if (ErrorCode != 0)
         Logger.Debug($"ErrorCode: {ErrorCode}");
   }
}
