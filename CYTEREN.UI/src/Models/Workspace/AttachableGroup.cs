namespace CYTEREN.UI.Models.Workspace;

/// <summary>
/// The group a widget is listed under in the workspace setup.
/// </summary>
public enum AttachableGroup
{
    Telephony,
    Chat,
    Conferences,
    WebView,
    AddIns
}
