/*
 * Pairs a presence state with its image. The image is looked up once at construction with the flag
 * true; a default struct skips the constructor and has a null Image.
 */
using System.Windows.Media;
using CYTEREN.Domain.Models.Events;
using CYTEREN.UI.Utils;

namespace CYTEREN.UI.Models.Chat;

public struct ChatStatusOption
{
    public XmppPresenceState XmppPresenceState { get; }
    public ImageSource Image { get; }
    
    public ChatStatusOption(XmppPresenceState xmppPresenceState)
    {
        XmppPresenceState = xmppPresenceState;
        Image = StatusUtils.GetChatPresenceImage(xmppPresenceState, true);
    }
}
