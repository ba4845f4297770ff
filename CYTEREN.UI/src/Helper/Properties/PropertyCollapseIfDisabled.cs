/*
 * Declares a CollapseIfDisabled attached bool, default false, with get and set accessors. It
 * registers no change callback, so it acts only where a style or other code reads it.
 */
using System.Windows;

namespace CYTEREN.UI.Helper.Properties;

public static class PropertyCollapseIfDisabled
{
    public static readonly DependencyProperty CollapseIfDisabledProperty = DependencyProperty.RegisterAttached("CollapseIfDisabled", typeof(bool), typeof(PropertyCollapseIfDisabled),
        new FrameworkPropertyMetadata(false));

    public static bool GetCollapseIfDisabled(DependencyObject dependencyObject)
    {
        return (bool) dependencyObject.GetValue(CollapseIfDisabledProperty);
    }

    public static void SetCollapseIfDisabled(DependencyObject dependencyObject, bool value)
    {
        dependencyObject.SetValue(CollapseIfDisabledProperty, value);
    }
}
