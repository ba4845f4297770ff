namespace CYTEREN.UI.Models.Workspace;

/// <summary>
/// The stored values a workspace tab is built from.
/// </summary>
public interface IWorkspace
{
    string Id { get; }
    string? Title { get; }
    string? Icon { get; }
    int Position { get; }
    bool Selected { get; }
    bool Deletable { get; }
    DefaultWorkspace DefaultWorkspace { get; }
}
