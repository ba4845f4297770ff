/*
 * Groups the messages exchanged with one peer and titles the group after the first inbound
 * message's display name.
 */
using System.Collections.Generic;

namespace CYTEREN.Domain.Models.Chat;

public class ChatMessageCollection
{
   public string? Title { get; internal set; }
   public string PeerJabberId { get; }
   public DateTime Timestamp { get; }

   public List<ChatMessage> ChatMessages { get; }  = new List<ChatMessage>();

   internal ChatMessageCollection(string peerJabberId, DateTime timestamp)
   {
      PeerJabberId = peerJabberId;
      Timestamp = timestamp;
   }

   internal void AddChatMessage(ChatMessage chatMessage)
   {
      ChatMessages.Add(chatMessage);
      // Once Title is non-empty it is kept. Outbound messages never set it, and an inbound message
      // with an empty DisplayName leaves it open for the next one.
      if ( !string.IsNullOrEmpty(Title))
         return;
      if (chatMessage.Outbound)
         return;
      Title = chatMessage.DisplayName;
   }
}
