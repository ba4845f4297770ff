namespace CYTEREN.UI.Models.Workspace;

/// <summary>
/// Left (Up in a vertical tab list) moves a tab one position back, Right (Down) one position on.
/// </summary>
public enum WorkspaceMoveDirection
{
    Left,
    Right,
    Up = Left,
    Down = Right
}
