using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CYTEREN.UI.Helper.Extensions;

public static class EventExtensions
{
    /// <summary>
    /// Keeps only the first newly added item selected and removes every other selected item, so a
    /// multi-select ListBox acts as single-select.
    /// </summary>
    public static void DeselectLastItems(this SelectionChangedEventArgs e)
    {
        if (e.AddedItems.Count <= 0)
            return;

        if (e.Source is not ListBox listBox)
            return;

        var lastSeen = e.AddedItems[0];

        // SelectedItems is copied first because removing from the live collection while
        // enumerating it would throw.
        foreach (var item in new ArrayList(listBox.SelectedItems))
        {
            if (item != lastSeen)
                listBox.SelectedItems.Remove(item);
        }
    }

    /// <summary>
    /// Workaround:
    /// https://stackoverflow.com/a/5337602
    /// Simply handling the event and calling parent.RaiseEvent(e) seems to result in an endless loop
    /// </summary>
    public static void TryScrollWithParent(this MouseWheelEventArgs e)
    {
        if (e.Handled)
            return;
        // The original event is marked handled, and a fresh args object is raised on the parent,
        // as the summary explains.
        e.Handled = true;

        var newEventArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
        {
            RoutedEvent = UIElement.MouseWheelEvent,
            Source = e.Source
        };

        if (e.Source is Control control == false)
            return;

        if (control.Parent is not UIElement parent)
            return;

        parent.RaiseEvent(newEventArgs);
    }

    /// <summary>
    /// Returns whether the thumb of the event's sender scroll bar
    /// is considered to be at the bottom of said scroll bar.
    /// </summary>
    /// <param name="e">
    /// The <see cref="ScrollChangedEventArgs"/> object of a <see cref="ScrollViewer.ScrollChangedEvent"/>.
    /// </param>
    /// <param name="bottomDistance">
    /// The distance from the scroll bar's bottom in DPs
    /// at which the thumb is considered to be/is now at the bottom.
    /// </param>
    public static bool IsThumbAtBottom(this ScrollChangedEventArgs e, int bottomDistance = 150)
    {
        // Content that fits entirely in the viewport always counts as being at the bottom.
        if (e.ExtentHeight <= e.ViewportHeight)
            return true;
        if (e.VerticalOffset == 0 && ((ScrollViewer) e.Source).ScrollableHeight == 0)
            return false;
        // Only downward scrolling can report the bottom; an upward move or no movement returns
        // false even near the end.
        if (e.VerticalChange <= 0)
            return false;
        var extentHeight = e.ExtentHeight;
        var offsetFromBottom = e.VerticalOffset + e.ViewportHeight;
        // Example: extent 1000, offset 750, viewport 200 gives 1000 - 950 = 50, which is below
        // 150, so true.
        return (int) extentHeight - offsetFromBottom < bottomDistance;
    }

    /// <summary>
    /// Returns whether the thumb of the event's sender scroll bar
    /// is considered to be at the top of said scroll bar.
    /// </summary>
    /// <param name="e">
    /// The <see cref="ScrollChangedEventArgs"/> object of a <see cref="ScrollViewer.ScrollChangedEvent"/>.
    /// </param>
    /// <param name="topDistance">
    /// The distance from the scroll bar's top in DPs
    /// at which the thumb is considered to be/is now at the top.
    /// </param>
    public static bool IsThumbAtTop(this ScrollChangedEventArgs e, int topDistance = 150)
    {
        // The scroll direction is ignored here, unlike in IsThumbAtBottom.
        return e.VerticalOffset < topDistance;
    }
}
