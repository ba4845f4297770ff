/*
 * Records whether the chat with one peer is hidden; only code inside this assembly can change the
 * flag.
 */
namespace CYTEREN.Domain.Models.Chat;

public class ChatSession
{
   public string PeerJabberId { get; }
   public bool IsHidden { get; private set; }

   internal ChatSession(string peerJabberId, bool isHidden)
   {
      PeerJabberId = peerJabberId;
      IsHidden = isHidden;
   }

   internal void SetIsHidden(bool isHidden) => IsHidden = isHidden; 
}
