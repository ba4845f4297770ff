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
    Other
}
