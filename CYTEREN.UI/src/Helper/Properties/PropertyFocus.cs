/*
 * An IsFocused attached bool that gives focus to a FrameworkElement when it becomes true.
 */
using System.Windows;

namespace CYTEREN.UI.Helper.Properties;

public static class PropertyFocus
{
    public static readonly DependencyProperty IsFocusedProperty = DependencyProperty.RegisterAttached("IsFocused", typeof(bool), typeof(PropertyFocus), new PropertyMetadata(false, OnIsFocusedChanged));
        
    public static bool GetIsFocused(DependencyObject d)
    {
        return (bool)d.GetValue(IsFocusedProperty);
    }
    
    public static void SetIsFocused(DependencyObject d, bool value)
    {
        d.SetValue(IsFocusedProperty, value);
    }
    
    /// <summary>
    /// Only a change to true acts; setting false takes no focus away. The callback fires only on a
    /// change, so the value must return to false before a second true can refocus the element.
    /// </summary>
    static void OnIsFocusedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var value = (bool) e.NewValue;
        if (d is not FrameworkElement frameworkElement) return;
        if (value)
        {
            frameworkElement.Focus();
        }
    }
}
