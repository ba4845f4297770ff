namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// What the SIP stack reports of an incoming call: its account and call ids and the SIP headers
/// that tie it to the UCI call.
/// </summary>
public class SipIncomingCallInfo
{
   public int AccountId { get; set; }
   public int CallId { get; set; }
   public string SipCallId { get; set; } = string.Empty;
   public string UciCallId { get; set; } = string.Empty;
   public string? AssertedIdentity { get; set; }
   public string? AlertInfoHeader { get; set; }
}
