using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CYTEREN.UI.Helper.Converters.MultiValueConverters
{
    /// <summary>
    /// Yields Hidden for the cell in the last displayed column and Visible for all others.
    /// </summary>
    public class IsLastColumnConverter : IMultiValueConverter
    {
        /// <summary>
        /// Determines whether the <paramref name="values"/> index
        /// is equal to the index of the last column of the respective DataGrid
        /// </summary>
        /// <param name="values">An array of objects to be converted into a <see cref="Visibility"/></param>
        /// <param name="targetType">The type of the target of the binding, which is expected to be <see cref="Visibility" />.</param>
        /// <returns>
        /// <c>Visibility.Hidden</c> if <c>values</c>'s first element is equal to
        /// the maximum <see cref="DataGridColumn.DisplayIndex"/> of the DataGrid Columns,
        /// otherwise <c>Visibility.Visible</c>.<br />
        /// If the conversion fails, it returns <c>Visibility.Hidden</c>,
        /// or <see cref="Binding.DoNothing"/> if the target type is not <see cref="Visibility"/>.
        /// </returns>
        public object Convert(object?[] values, Type? targetType, object? parameter, System.Globalization.CultureInfo? culture)
        {
            if (targetType != typeof(Visibility))
                return Binding.DoNothing;

            // Expects exactly two values: a display index, then the grid's column list.
            if (values.Length != 2)
                return Visibility.Hidden;

            int index;
            IList<DataGridColumn> dataGridColumns;

            if (values[0] is int displayIndex)
            {
                index = displayIndex;
            }
            else
            {
                return Visibility.Hidden;
            }

            // https://stackoverflow.com/a/4736492/7893201
            if (values[1] is not IList<DataGridColumn> columnsList)
            {
                return Visibility.Hidden;
            }

            dataGridColumns = columnsList;

            // A DisplayIndex of -1 belongs to a column that is not yet part of a grid.
            if (index == -1)
            {
                return Visibility.Hidden;
            }

            try
            {
                // Max throws on an empty column list; the catch below turns that into Hidden.
                var lastColumnDisplayIndex = dataGridColumns.Max(x => x.DisplayIndex);

                //We might have the case, that a DataGridColumn has been added, 
                //but the DataGridRow wasn't updated to show that cell.
                if (dataGridColumns.Count(x => x.DisplayIndex == lastColumnDisplayIndex) > 1)
                    lastColumnDisplayIndex++;

                // Example: display indexes 0, 1, 2, 2 make the last index 3, so a cell at index 2
                // stays Visible.
                return index == lastColumnDisplayIndex ? Visibility.Hidden : Visibility.Visible;
            }
            catch
            {
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// One-way only; returning null means no conversion back.
        /// </summary>
        public object[]? ConvertBack(object? value, Type[]? targetTypes, object? parameter, System.Globalization.CultureInfo? culture) => null;
    }
}
