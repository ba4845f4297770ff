/*
 * Works like BooleanToVisibilityConverter with the input inverted: false or non-bool gives
 * Visible, and true gives Collapsed, or Hidden when the parameter parses as true.
 */
using System.Windows;
using System.Windows.Data;

namespace CYTEREN.UI.Helper.Converters.ValueConverters;

public class InverseBooleanToVisibilityConverter : IValueConverter
{
    public object Convert(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
    {
        var val = (value as bool?).GetValueOrDefault();

        bool.TryParse((string) parameter, out var invert);

        if (val) return invert ? Visibility.Hidden : Visibility.Collapsed;
        return Visibility.Visible;
    }

    public object? ConvertBack(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
    {
        var visibility = value as Visibility?;

        // Visible maps back to false, and every other value, including null, maps back to true.
        return (visibility ?? Visibility.Collapsed) switch
        {
            Visibility.Visible => false,
            _ => true
        };
    }}
