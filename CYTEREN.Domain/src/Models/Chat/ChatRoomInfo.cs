/*
 * Describes a chat room, or a placeholder for a roster group when a group name is given.
 */
namespace CYTEREN.Domain.Models.Chat;

public class ChatRoomInfo
{
   public string Jid { get; set; }
   public string Name { get; set; }
   public string Description { get; set; }
   public bool IsDummyForRosterGroup { get; set; }
   public string RosterGroupName { get; set; }

   internal ChatRoomInfo(string jid, string name, string rosterGroupName)
   {
      Jid = jid;
      Name = name;
      RosterGroupName = rosterGroupName;
      // Example: a null group name gives Description = Name and IsDummyForRosterGroup false. An
      // empty group name gives Description "" and still false, because ?? replaces only null.
      Description = RosterGroupName ?? Name;
      IsDummyForRosterGroup = !string.IsNullOrEmpty(rosterGroupName);
   }

   public ChatRoomInfo()
   { }
}
