/*
 * A Freezable that holds one arbitrary object in its Data dependency property, so bindings
 * elsewhere can reach Data through it.
 */
using System.Windows;

namespace CYTEREN.UI.Helper;

public class BindingProxy: Freezable
{
    /// <summary>
    /// Freezable requires this override for cloning; it returns a new, empty proxy.
    /// </summary>
    protected override Freezable CreateInstanceCore()
    {
        return new BindingProxy();
    }

    public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new FrameworkPropertyMetadata(null));

    public object? Data
    {
        get => GetValue(DataProperty);
        set => SetValue(DataProperty, value);
    }
}
