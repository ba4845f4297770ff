/*
 * Computes a right margin equal to the DataGrid content width hidden to the right of its
 * horizontal viewport, plus an extra margin.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CYTEREN.UI.Helper.Extensions;

namespace CYTEREN.UI.Helper.Converters.MultiValueConverters
{
    public class RowViewportToRightDistanceConverter : IMultiValueConverter
    {
        public object Convert(object?[] values, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
        {
            // The first value must be the DataGrid; otherwise a Thickness of zero on all sides is
            // returned.
            if (values[0] is not DataGrid dataGrid)
                return new Thickness();

            var scrollViewer = dataGrid.FindVisualChild<ScrollViewer>();
            
            if (scrollViewer == null)
                return new Thickness();

            var rightMargin = 5;
            
            // The converter parameter is read as a string, and only integer text replaces the
            // default margin of 5.
            if (parameter != null && int.TryParse((string?) parameter, out var newRightMargin))
                rightMargin = newRightMargin;
            
            var extentWidth   = scrollViewer.ExtentWidth;
            var viewportWidth = scrollViewer.ViewportWidth;
            var offset        = scrollViewer.HorizontalOffset;

            // For example, extent 1000, viewport 600, offset 100 and margin 5 give 1000 - 600 -
            // 100 + 5 = 305.
            var rightDistance = extentWidth - viewportWidth - offset + rightMargin;

            return new Thickness(0,0,rightDistance,0);
        }

        public object[]? ConvertBack(object? value, Type[]? targetTypes, object? parameter, System.Globalization.CultureInfo? culture) => null;
    }
}
