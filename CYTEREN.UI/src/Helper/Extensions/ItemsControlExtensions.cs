using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CYTEREN.UI.Helper.Extensions;

public static class ItemsControlExtensions
{
    /// <summary>
    /// Scrolls the surrounding scroll viewer so that the container of the item stands at its top.
    /// False when the item is null or has no container (yet), or no scroll viewer holds the list.
    /// </summary>
    public static bool TryScrollToControl(this ItemsControl itemsControl, object? item)
    {
        if (item is null || itemsControl.ItemContainerGenerator.ContainerFromItem(item) is not FrameworkElement container)
        {
            return false;
        }

        var scrollViewer = itemsControl.FindVisualParent<ScrollViewer>() ?? itemsControl.FindVisualChild<ScrollViewer>();
        if (scrollViewer?.Content is not Visual content || !content.IsAncestorOf(container))
        {
            return false;
        }

        var offset = container.TransformToAncestor(content).Transform(new Point(0, 0));
        scrollViewer.ScrollToVerticalOffset(offset.Y);
        return true;
    }
}
