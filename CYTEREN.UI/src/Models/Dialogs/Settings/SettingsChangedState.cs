namespace CYTEREN.UI.Models.Dialogs.Settings;

/// <summary>
/// What leaving a settings category has to settle: nothing, changes the user may save after a prompt,
/// or changes the category resolves itself (ExecuteChangedExclusiveAsync).
/// </summary>
public enum SettingsChangedState
{
    NotChanged,
    ChangedSimple,
    /// <summary>
    /// The categories report a simple change under this name; the dialog checks it as ChangedSimple.
    /// </summary>
    Changed = ChangedSimple,
    ChangedExclusive
}
