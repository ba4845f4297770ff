/*
 * Negates a bool in both binding directions, and any non-bool value yields Binding.DoNothing, so
 * the binding target keeps its current value.
 */
using System.Windows.Data;

namespace CYTEREN.UI.Helper.Converters.ValueConverters
{
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
        {
            if (value is not bool boolValue)
                return Binding.DoNothing;
            
            return !boolValue;
        }

        /// <summary>
        /// Negation is its own inverse, so ConvertBack repeats Convert.
        /// </summary>
        public object? ConvertBack(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
        {
            if (value is not bool boolValue)
                return Binding.DoNothing;
            
            return !boolValue;
        }
    }
}
