namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// Audio state of the own phone. NULL means no call; Idle, Ringing and Connected are other names
/// of IDLE, RINGING and CONNECTED.
/// </summary>
public enum PhoneAudioState
{
   NULL,
   IDLE,
   RINGING,
   CONNECTED,

   Idle = IDLE,
   Ringing = RINGING,
   Connected = CONNECTED
}
