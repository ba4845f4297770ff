/*
 * Maps telephony and chat presence states to icon images loaded through ImageManager, and returns
 * an empty image for states that have no icon.
 */
using System.Windows.Media;
using CYTEREN.Domain.Models.Events;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.Utils;

public static class StatusUtils
{
    public static ImageSource GetTelephonyStateImage((TelephonyUserState Telephony, bool IsDoNotDisturb) state)
    {
        var (telephonyUserState, isDoNotDisturb) = state;
        // Do-not-disturb wins over every telephony state; for example, (Busy, true) gives the dnd
        // icon.
        if (isDoNotDisturb)
        {
            return ImageManager.GetImageSource("telephony_status", "phone_dnd.svg");
        }
        // Telephony icons are looked up with "telephony_status" as the first argument of
        // GetImageSource, while chat icons use GetIconImageSource with only a file name.
        return telephonyUserState switch
        {
            TelephonyUserState.Unavailable => ImageManager.GetImageSource("telephony_status",
                "phone_unavailable.svg"),
            TelephonyUserState.Available => ImageManager.GetImageSource("telephony_status",
                "phone_available.svg"),
            TelephonyUserState.Ringing => ImageManager.GetImageSource("telephony_status",
                "phone_ringing.svg"),
            TelephonyUserState.Busy => ImageManager.GetImageSource("telephony_status",
                "phone_busy.svg"),
            TelephonyUserState.QueuePause => ImageManager.GetImageSource("telephony_status",
                "phone_queue_pause.svg"),
            _ => ImageManager.GetEmptyImageSource()
        };
    }

    public static ImageSource GetChatPresenceImage(XmppPresenceState xmppPresenceState, bool includeUnavailable)
    {
        switch (xmppPresenceState)
        {
            case XmppPresenceState.Unavailable when includeUnavailable:
                return ImageManager.GetIconImageSource("chat_status_unavailable.svg");
            case XmppPresenceState.Available:
            case XmppPresenceState.Chat:
                return ImageManager.GetIconImageSource("chat_status_available.svg");
            case XmppPresenceState.Away:
            case XmppPresenceState.ExtendedAway:
                return ImageManager.GetIconImageSource("chat_status_away.svg");
            case XmppPresenceState.DoNotDisturb:
                return ImageManager.GetIconImageSource("chat_status_dnd.svg");
        }
        // Presence states without a case end here, and so does Unavailable when includeUnavailable
        // is false, because its guarded case is then skipped.
        return ImageManager.GetEmptyImageSource();
    }
}
