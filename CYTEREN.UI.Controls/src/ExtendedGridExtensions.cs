/*
 * Extension methods that map a point in an ExtendedGrid to a row and column index, test whether a
 * drag or mouse position lies outside the grid, and measure a container's bounds in grid
 * coordinates. The three row/column methods walk the column and row definitions and add up their
 * actual sizes. They differ only in whether the point is first moved back or forward by half the
 * first column width and half the first row height.
 */
using Point = System.Windows.Point;

namespace CYTEREN.UI.Controls;

public static class ExtendedGridExtensions
{
    /// <summary>
    /// Gets the row and column.
    /// </summary>
    /// <param name="this"></param>
    /// <param name="position">The position.</param>
    /// <param name="row">The row.</param>
    /// <param name="column">The column.</param>
    public static void GetRowColumn( this ExtendedGrid @this, Point position, out int row, out int column )
    {
        // The index starts at -1 and goes up once for each column whose left edge is at or before
        // X. With widths 100,100 and X=150, both edges (0 and 100) pass, so the result is 1. A
        // point past the last column gives the last index. A point left of 0, or a grid with no
        // columns, gives -1.
        column = -1;
        var actualWidth = 0.0;
        foreach (var columnDefinition in @this.ColumnDefinitions)
        {
            if (position.X < actualWidth)
            {
                break;
            }

            column++;
            actualWidth += columnDefinition.ActualWidth;
        }

        row = -1;
        var actualHeight = 0.0;
        foreach (var rowDefinition in @this.RowDefinitions)
        {
            if (position.Y < actualHeight)
            {
                break;
            }

            row++;
            actualHeight += rowDefinition.ActualHeight;
        }
    }

    public static void GetRowColumnWithGapPositive( this ExtendedGrid @this, Point position, out int row,
        out int column )
    {
        // The snap margin is half the first column width and half the first row height. First
        // throws if the grid has no column or no row definitions.
        var gapWidth = @this.ColumnDefinitions.First().ActualWidth / 2.0;
        var gapHeight = @this.RowDefinitions.First().ActualHeight / 2.0;

        column = -1;
        var actualWidth = 0.0;
        foreach (var columnDefinition in @this.ColumnDefinitions)
        {
            // Subtracting the half-gap makes the index advance only past a cell's midpoint. With
            // 100-wide columns and X=140, gapWidth is 50, so 90 is compared against 0 and then
            // 100, and column becomes 0.
            if (position.X - gapWidth < actualWidth)
            {
                break;
            }

            column++;
            actualWidth += columnDefinition.ActualWidth;
        }

        row = -1;
        var actualHeight = 0.0;
        foreach (var rowDefinition in @this.RowDefinitions)
        {
            if (position.Y - gapHeight < actualHeight)
            {
                break;
            }

            row++;
            actualHeight += rowDefinition.ActualHeight;
        }
    }

    public static void GetRowColumnWithGapNegative( this ExtendedGrid @this, Point position, out int row,
        out int column )
    {
        var gapWidth = @this.ColumnDefinitions.First().ActualWidth / 2.0;
        var gapHeight = @this.RowDefinitions.First().ActualHeight / 2.0;

        column = -1;
        var actualWidth = 0.0;
        foreach (var columnDefinition in @this.ColumnDefinitions)
        {
            // Adding the half-gap makes the index advance half a cell early. With 100-wide columns
            // and X=60, 110 is compared against 0, 100 and 200, which gives column 1 instead of 0.
            if (position.X + gapWidth < actualWidth)
            {
                break;
            }

            column++;
            actualWidth += columnDefinition.ActualWidth;
        }

        row = -1;
        var actualHeight = 0.0;
        foreach (var rowDefinition in @this.RowDefinitions)
        {
            if (position.Y + gapHeight < actualHeight)
            {
                break;
            }

            row++;
            actualHeight += rowDefinition.ActualHeight;
        }
    }

    /// <summary>
    /// A value whether the mouse is out of range.
    /// </summary>
    /// <param name="this"></param>
    /// <param name="e">The event args.</param>
    /// <returns></returns>
    public static bool IsMousePositionOutOfRange( this ExtendedGrid @this, DragEventArgs e )
    {
        var mousePosition = e.GetPosition( @this );

        // If the hit test returns null, no visual of the grid is under the pointer, and the
        // position counts as out of range before any coordinate check.
        var hitTest = VisualTreeHelper.HitTest( @this, mousePosition );
        if (hitTest == null)
        {
            return true;
        }

        // check x-axis
        if (mousePosition.X <= 0)
        {
            // A coordinate of exactly zero counts as out of range here. The MouseEventArgs
            // overload treats only negative coordinates that way.
            return true;
        }

        // check y-axis
        if (mousePosition.Y <= 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A value whether the mouse is out of range.
    /// </summary>
    /// <param name="this"></param>
    /// <param name="e">The event args.</param>
    /// <returns></returns>
    public static bool IsMousePositionOutOfRange( this ExtendedGrid @this, MouseEventArgs e )
    {
        var mousePosition = e.GetPosition( @this );

        // Only negative coordinates count. There is no hit test and no right or bottom bound, so a
        // point beyond the grid's width or height returns false.
        return mousePosition.X < 0 || mousePosition.Y < 0;
    }

    public static Distance GetElementDistance( this ExtendedGrid @this, ExtendedGridContainer element )
    {
        // Maps the container's top-left corner into grid coordinates and adds its actual size. A
        // 50x30 container at (10,20) passes x values 10 and 60, then y values 20 and 50. The
        // container must be a descendant of the grid, or TransformToAncestor throws.
        var p = element.TransformToAncestor( @this ).Transform( new Point( 0, 0 ) );
        var c = new Point( p.X + element.ActualWidth, p.Y + element.ActualHeight );

        return new Distance( p.X, c.X, p.Y, c.Y );
    }
}
