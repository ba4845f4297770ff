namespace CYTEREN.UI.Models.Dialogs.Settings;

/// <summary>
/// Whether a setting row in the expert mode page holds its default value or a custom one.
/// </summary>
public enum ExpertModeStatus
{
    Default,
    Custom
}
