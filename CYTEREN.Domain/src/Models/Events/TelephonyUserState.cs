using System.ComponentModel;
using CYTEREN.Localization;

namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// Telephony state of a user as the server reports it (Unavailable to QueuePause, in the order of
/// the server's values). Idle, Inuse, Busy, Connected, NotAvailable and Paused are other names
/// of these. The lower-case states standard to do_not_disturb are the user states that a busylight
/// shows. Shown to the user through LocalizedEnumConverter.
/// </summary>
[TypeConverter(typeof(LocalizedEnumConverter))]
public enum TelephonyUserState
{
   Unavailable,
   Available,
   Ringing,
   Active,
   QueuePause,

   Idle = Available,
   Inuse = Active,
   Busy = Active,
   Connected = Active,
   NotAvailable = Unavailable,
   Paused = QueuePause,

   standard = Available,
   busy = Active,
   off = Unavailable,
   away = 5,
   do_not_disturb = 6
}
