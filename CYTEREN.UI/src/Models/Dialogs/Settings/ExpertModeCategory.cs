namespace CYTEREN.UI.Models.Dialogs.Settings;

/// <summary>
/// The group of a setting row in the expert mode page; Unknown for a setting that belongs to none.
/// </summary>
public enum ExpertModeCategory
{
    Unknown,
    Connection,
    View,
    Ringing,
    Voice,
    Telephony,
    Logging,
    Chat,
    Fax,
    AutoUpdate,
    Settings
}
