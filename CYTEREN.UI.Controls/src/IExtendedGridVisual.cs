namespace CYTEREN.UI.Controls;

/// <summary>
/// What a frame shows on the grid. IsAdjusting is set while it is moved or resized, IsLocked while
/// another tile is.
/// </summary>
public interface IExtendedGridVisual
{
    AttachableType AttachableType { get; }
    bool IsAdjusting { get; set; }
    bool IsLocked { get; set; }
}
