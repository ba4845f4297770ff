using CYTEREN.Localization;
// ReSharper disable InconsistentNaming

namespace CYTEREN.UI.Models;

/// <summary>
/// Member order sets the underlying values 0 to 5; numeric storage or comparison depends on it.
/// </summary>
public enum EntityStatusGroup
{
    User,
    AddressBook,
    Outlook,
    MultiUserChat,
    TemporaryMultiUserChat,
    Other,

    // Other names the callers use for the groups above.
    Available = User,
    RingingEntities = User,
    Foreign = AddressBook,
    Room = MultiUserChat,
    TransientRoom = TemporaryMultiUserChat
}
