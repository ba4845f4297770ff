/*
 * Carries the UCI connection state, error details and manual-logout flag as a connection event.
 * Only this assembly can construct it, and every value is set through properties afterwards.
 */
using SolvaRia.CallControl.java.uci.client;

namespace CYTEREN.Domain.Models.Events;

public class UciConnectionStateEvent : EventBase
{
   public UciConnectionState ConnectionState { get; set; }
   public string? ErrorMessage { get; set; }
   public int ErrorCode { get; set; }
   public bool UciConnected { get; set; }
   public bool IsManualLogout { get; set; }

   public override EventType EventType => EventType.UciConnectionStateEvent;
   public override EventTypeFilter EventFilter => EventTypeFilter.ConnectionEvents;

   // No construction outside the assembly
   internal UciConnectionStateEvent()
   { }
}
