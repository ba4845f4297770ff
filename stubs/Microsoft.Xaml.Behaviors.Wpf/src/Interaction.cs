// Stand-in for Microsoft.Xaml.Behaviors' Interaction and BehaviorCollection: the Interaction.Behaviors attached collection, which attaches each behaviour added to it to its owner and detaches each one removed.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]

namespace Microsoft.Xaml.Behaviors;

public static class Interaction
{
    private static readonly DependencyProperty ShadowBehaviorsProperty = DependencyProperty.RegisterAttached(
        "ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

    /// <summary>
    /// The element's behaviours; the collection is made on first use.
    /// </summary>
    public static BehaviorCollection GetBehaviors(DependencyObject obj)
    {
        var behaviors = (BehaviorCollection)obj.GetValue(ShadowBehaviorsProperty);
        if (behaviors == null)
        {
            behaviors = new BehaviorCollection(obj);
            obj.SetValue(ShadowBehaviorsProperty, behaviors);
        }

        return behaviors;
    }
}

public sealed class BehaviorCollection : Collection<Behavior>
{
    private readonly DependencyObject _owner;

    internal BehaviorCollection(DependencyObject owner)
    {
        _owner = owner;
    }

    protected override void InsertItem(int index, Behavior item)
    {
        base.InsertItem(index, item);
        item.Attach(_owner);
    }

    protected override void SetItem(int index, Behavior item)
    {
        this[index].Detach();
        base.SetItem(index, item);
        item.Attach(_owner);
    }

    protected override void RemoveItem(int index)
    {
        this[index].Detach();
        base.RemoveItem(index);
    }

    protected override void ClearItems()
    {
        foreach (var behavior in this)
        {
            behavior.Detach();
        }

        base.ClearItems();
    }
}
