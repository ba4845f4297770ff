namespace CYTEREN.Domain.Models.Uci.FunctionKeys;

/// <summary>
/// What a function key shows. The first six are the server's key states in their order;
/// DirectPickupRinging is a flashing busy lamp field key, whose user's ringing call can be picked
/// up.
/// </summary>
public enum UciFunctionKeyState
{
    Invalid,
    Unavailable,
    Inactive,
    Flashy,
    Active,
    QueuePause,
    DirectPickupRinging
}
