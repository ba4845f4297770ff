/*
 * Declares a Property attached value of type SortByProperty, defaulting to SortByProperty.Name,
 * with get and set accessors. No change callback is registered, so it only stores a value for the
 * code that reads it.
 */
using System.Windows;
using CYTEREN.Domain.Models.Various.Proxies;

namespace CYTEREN.UI.Helper.Properties;

public static class PropertySortBy
{
    public static readonly DependencyProperty PropertyProperty = DependencyProperty.RegisterAttached("Property", typeof(SortByProperty), typeof(PropertySortBy),
        new FrameworkPropertyMetadata(SortByProperty.Name));

    public static SortByProperty GetProperty(DependencyObject dependencyObject)
    {
        return (SortByProperty) dependencyObject.GetValue(PropertyProperty);
    }

    public static void SetProperty(DependencyObject dependencyObject, SortByProperty value)
    {
        dependencyObject.SetValue(PropertyProperty, value);
    }
}
