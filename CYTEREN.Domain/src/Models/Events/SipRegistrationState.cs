namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// What the SIP stack reports of an account's registration.
/// </summary>
public class SipRegistrationState
{
   public int AccountId { get; set; }
   public bool IsRegistered { get; set; }
   public int SipStatusCode { get; set; }
   public string SipStatusText { get; set; } = string.Empty;
   public int ErrorCode { get; set; }
}
