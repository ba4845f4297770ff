namespace CYTEREN.UI.Models.Workspace;

/// <summary>
/// The standard tabs; None marks a user's own workspace.
/// </summary>
public enum DefaultWorkspace
{
    None,
    Calls,
    Chat,
    Meetings,
    Contacts,
    Overview,
    Lists
}
