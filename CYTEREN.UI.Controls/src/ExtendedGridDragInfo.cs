/*
 * Holds the container being dragged and its row and column. Height and width stay zero until a
 * caller sets them.
 */
namespace CYTEREN.UI.Controls;

public class ExtendedGridDragInfo( ExtendedGridContainer draggedContainer, int draggedContainerRow, int draggedContainerColumn )
{
    public ExtendedGridContainer DraggedContainer { get; } = draggedContainer;
    public int DraggedContainerRow { get; set; } = draggedContainerRow;
    public int DraggedContainerColumn { get; set; } = draggedContainerColumn;
    public int DraggedContainerHeight { get; set; }
    public int DraggedContainerWidth { get; set; }
}
