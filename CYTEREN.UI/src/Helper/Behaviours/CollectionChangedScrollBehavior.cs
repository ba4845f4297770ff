/*
 * Attached to an ItemsControl, this behavior scrolls the control's inner ScrollViewer to the
 * bottom when an item is appended at the end of its Items collection.
 */
using System.Collections.Specialized;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;
using CYTEREN.UI.Helper.Extensions;

namespace CYTEREN.UI.Helper.Behaviours;

public class CollectionChangedScrollBehavior : Behavior<ItemsControl>
{
    private INotifyCollectionChanged _notifier;
    
    protected override void OnAttached()
    {
        base.OnAttached();
        
        // The Items reference is kept so that OnDetaching unsubscribes from the same collection it
        // subscribed to.
        _notifier = AssociatedObject.Items;
        _notifier.CollectionChanged += ItemsControl_CollectionChanged;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        _notifier.CollectionChanged -= ItemsControl_CollectionChanged;
    }

    private void ItemsControl_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.Action != NotifyCollectionChangedAction.Add)
            return;

        // Stops on insertions before the end: with Count 5, index 2 gives 4 > 2 and no scroll,
        // while index 4 gives 4 > 4, which is false, so it scrolls.
        if (IsNewEntry(e.NewStartingIndex))
            return;

        AssociatedObject
            .FindVisualChild<ScrollViewer>()?
            .ScrollToBottom();
    }

    private bool IsNewEntry(int newIndex)
    {
        return AssociatedObject.Items.Count - 1 > newIndex;
    }
}
