/*
 * Holds a participant's Jabber id and display name. AvatarHash starts empty and is not changed
 * anywhere in the shown code.
 */
namespace CYTEREN.Domain.Models.Chat;

public class ChatParticipant
{
   internal ChatParticipant(string jabberId, string displayName)
   {
      JabberId = jabberId;
      DisplayName = displayName;
      AvatarHash = string.Empty;
   }

   public string JabberId { get; private set; }
   public string DisplayName { get; private set; }
   public string AvatarHash { get; private set; }
}
