namespace CYTEREN.UI.Controls;

/// <summary>
/// A tile placed on an ExtendedGrid: its cell position and span, its default and minimal size, the
/// attachable it was made from and the visual shown for it. The frame asks the grid to remove it
/// through OnDetachElement.
/// </summary>
public interface IExtendedGridFrame
{
    delegate void DetachElement( IExtendedGridFrame gridFrame, bool resetSize );

    event DetachElement OnDetachElement;

    string Id { get; }
    int Row { get; set; }
    int Column { get; set; }
    int Height { get; set; }
    int Width { get; set; }

    int DefaultHeight { get; }
    int DefaultWidth { get; }
    int MinimalHeight { get; }
    int MinimalWidth { get; }

    IExtendedGridAttachable GridAttachable { get; }
    IExtendedGridVisual Visual { get; }
}
