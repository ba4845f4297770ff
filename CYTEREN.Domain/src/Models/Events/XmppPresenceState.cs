using System.ComponentModel;
using CYTEREN.Localization;

namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// Chat presence of a user, in the order of the server's chat presence values (Unavailable to
/// DoNotDisturb), so a higher value is the stronger state. Offline and Chat are other names of
/// Unavailable and FreeForChat; the lower-case names are those of the XMPP presence modes. Shown
/// to the user through LocalizedEnumConverter.
/// </summary>
[TypeConverter(typeof(LocalizedEnumConverter))]
public enum XmppPresenceState
{
   Unavailable,
   Available,
   FreeForChat,
   Away,
   ExtendedAway,
   DoNotDisturb,

   Offline = Unavailable,
   Chat = FreeForChat,

   available = Available,
   chat = FreeForChat,
   away = Away,
   xa = ExtendedAway,
   dnd = DoNotDisturb
}
