namespace CYTEREN.UI.Models.Dialogs.Settings;

/// <summary>
/// The categories of the settings dialog, one per category view model.
/// </summary>
public enum SettingsCategory
{
    UserAccount,
    Telephony,
    Chat,
    Personalization,
    Browser,
    Redirection,
    FunctionKeyEditor,
    ExpertMode
}
