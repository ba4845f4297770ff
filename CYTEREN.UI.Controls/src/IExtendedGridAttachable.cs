namespace CYTEREN.UI.Controls;

/// <summary>
/// Something that can be dropped on an ExtendedGrid, where it gets a new frame of its default size.
/// IsActive is set while a tile of it is on the grid.
/// </summary>
public interface IExtendedGridAttachable
{
    AttachableType AttachableType { get; }
    bool IsActive { get; set; }
    int DefaultHeight { get; }
    int DefaultWidth { get; }

    IExtendedGridFrame CreateGridFrame();
}
