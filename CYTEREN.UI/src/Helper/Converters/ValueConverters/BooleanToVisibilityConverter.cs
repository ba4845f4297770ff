/*
 * Maps a bool to Visibility: true gives Visible, and false gives Collapsed, or Hidden when the
 * parameter parses as true.
 */
using System.Windows;
using System.Windows.Data;

namespace CYTEREN.UI.Helper.Converters.ValueConverters;

//https://stackoverflow.com/a/6219999
public class BooleanToVisibilityConverter : IValueConverter
{
    public object Convert(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
    {
        // Null and non-bool values count as false.
        var val = (value as bool?).GetValueOrDefault();

        // Null or unparseable parameter text leaves invert false.
        bool.TryParse((string) parameter, out var invert);

        if (val) return Visibility.Visible;
        return invert ? Visibility.Hidden : Visibility.Collapsed;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
    {
        var visibility = value as Visibility?;

        // Only Visible maps back to true, while Hidden, Collapsed and null give false.
        return (visibility ?? Visibility.Collapsed) switch
        {
            Visibility.Visible => true,
            _ => false
        };
    }
}
