/*
 * Internal helpers for dragging in the grid. They sort a point into a zone of an element's bounds,
 * turn a dragged object into its attachable element, list the cells a span covers, and read the
 * drag payload.
 */
using Point = System.Windows.Point;

namespace CYTEREN.UI.Controls;

internal static class ExtendedGridHelper
{
    internal static HitType GetHitType( Point mousePosition, Distance elementDistance )
    {
        // Edge and corner bands are 20 units wide, inside the bounds. A point outside the bounds
        // returns None first. Left and right checks run before top and bottom. So a point 5 from
        // the left and 5 from the top is UL, while one 5 from the top and far from both sides is
        // T.
        const double gap = 20;

        #region Points

        if (mousePosition.X < elementDistance.LeftDistance)
            return HitType.None;

        if (mousePosition.X > elementDistance.RightDistance)
            return HitType.None;

        if (mousePosition.Y < elementDistance.TopDistance)
            return HitType.None;

        if (mousePosition.Y > elementDistance.BottomDistance)
            return HitType.None;

        #endregion

        #region Edges

        if (mousePosition.X - elementDistance.LeftDistance < gap)
        {
            //upper-left?
            if (mousePosition.Y - elementDistance.TopDistance < gap)
                return HitType.UL;

            //lower-left?
            if (elementDistance.BottomDistance - mousePosition.Y < gap)
                return HitType.LL;

            //left?
            return HitType.L;
        }

        if (elementDistance.RightDistance - mousePosition.X < gap)
        {
            //upper-right?
            if (mousePosition.Y - elementDistance.TopDistance < gap)
                return HitType.UR;

            //lower-right?
            if (elementDistance.BottomDistance - mousePosition.Y < gap)
                return HitType.LR;

            //right?
            return HitType.R;
        }

        if (mousePosition.Y - elementDistance.TopDistance < gap)
            return HitType.T;

        if (elementDistance.BottomDistance - mousePosition.Y < gap)
            return HitType.B;

        #endregion

        //body?
        return HitType.Body;
    }

    internal static IExtendedGridAttachable TryGetElement( object dragObject )
    {
        // A container is turned into its attached element. Any other object gives null.
        return dragObject switch
        {
            IExtendedGridAttachable element => element,

            ExtendedGridContainer container => container.GridAttachable,

            _ => null
        };
    }

    internal static List<(int, int)> GetAffectedCells( int row, int column, int height, int width )
    {
        var affectedCells = new List<(int, int)>();

        // Height and width are counts. Row 2, column 1, height 2, width 3 gives
        // (2,1),(2,2),(2,3),(3,1),(3,2),(3,3). A size of zero or less gives an empty list.
        var heightNext = row + height;
        var widthNext = column + width;

        for (var x = row; x < heightNext; x++)
        {
            for (var y = column; y < widthNext; y++)
            {
                affectedCells.Add( (x, y) );
            }
        }

        return affectedCells;
    }

    internal static object GetDragObject( IDataObject dataObject )
    {
        // Reads only the first format the data object reports. First throws if it reports none.
        return dataObject.GetData( dataObject.GetFormats().First() );
    }
}
