using System.Runtime.InteropServices;
using System.Windows.Shapes;

namespace CYTEREN.UI.Helper.DragDrop;

/// <summary>
/// The picture of a dragged element that follows the pointer while WPF's drag and drop runs. The
/// pointer is read from Windows, because WPF reports no mouse moves during a drag.
/// </summary>
public static class DragDropHelper
{
    /// <summary>
    /// Keeps the picture beside the pointer, so the window under the pointer stays the drop target.
    /// </summary>
    private const double PointerOffset = 12;

    private static Popup _feedback;
    private static Matrix _fromDevice = Matrix.Identity;

    /// <summary>
    /// Shows a half-transparent copy of the element at the pointer; an earlier one is removed.
    /// </summary>
    public static void CreateDragDropFeedback( FrameworkElement element )
    {
        RemoveDragDropFeedback();

        var source = PresentationSource.FromVisual( element );
        _fromDevice = source?.CompositionTarget?.TransformFromDevice ?? Matrix.Identity;

        _feedback = new Popup
        {
            AllowsTransparency = true,
            IsHitTestVisible = false,
            Placement = PlacementMode.Absolute,
            Child = new Rectangle
            {
                Width = element.ActualWidth,
                Height = element.ActualHeight,
                Fill = new VisualBrush( element ),
                Opacity = 0.7,
                IsHitTestVisible = false,
            },
        };

        MoveDragDropFeedback();
        _feedback.IsOpen = true;
    }

    public static void MoveDragDropFeedback()
    {
        if( _feedback == null || !GetCursorPos( out var cursor ) )
        {
            return;
        }

        var position = _fromDevice.Transform( new Point( cursor.X, cursor.Y ) );
        _feedback.HorizontalOffset = position.X + PointerOffset;
        _feedback.VerticalOffset = position.Y + PointerOffset;
    }

    public static void RemoveDragDropFeedback()
    {
        if( _feedback == null )
        {
            return;
        }

        _feedback.IsOpen = false;
        _feedback.Child = null;
        _feedback = null;
    }

    [StructLayout( LayoutKind.Sequential )]
    private struct NativePoint
    {
        public int X;
        public int Y;
    }

    [DllImport( "user32.dll" )]
    [return: MarshalAs( UnmanagedType.Bool )]
    private static extern bool GetCursorPos( out NativePoint point );
}
