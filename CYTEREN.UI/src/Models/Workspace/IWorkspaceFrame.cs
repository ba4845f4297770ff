namespace CYTEREN.UI.Models.Workspace;

/// <summary>
/// A frame placed on the workspace grid.
/// </summary>
public interface IWorkspaceFrame
{
    string Id { get; }
    int Row { get; }
    int Column { get; }
    int Height { get; }
    int Width { get; }
}
