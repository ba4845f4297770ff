namespace CYTEREN.Domain.Models.Calls;

/// <summary>
/// How a call reached the user when it did not come straight from the caller, in the order of the
/// server's forward types: forwarded (CFI, unconditionally, on busy, on no reply), picked up,
/// transferred blindly or after a consultation, or returned after an unanswered blind transfer.
/// </summary>
public enum UciForwardType
{
    None,
    Cfi,
    Cfu,
    Cfb,
    Cfnr,
    Pickup,
    BlindTransfer,
    Transfer,
    BlBack
}
