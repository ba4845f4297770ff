/*
 * Copies a chat message's display name, text, peer Jabber ID and timestamp into a read-only
 * notification. The image is the same chat.svg icon URI from ImageManager for every message.
 */
using System;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.Models.Notifications;

public class ChatMessageNotification:INotification
{
    public Uri ImageUri { get; }
    public string Title { get; }
    public string Message { get; }
    public string JabberId { get; }
    public DateTime Timestamp { get; }
        
    public ChatMessageNotification(ChatMessage chatMessage)
    {
        ImageUri = ImageManager.GetIconUri("chat.svg", false);
        Title = chatMessage.DisplayName;
        Message = chatMessage.MessageText;
        JabberId = chatMessage.PeerJabberId;
        Timestamp = chatMessage.Timestamp;
    }
}
