using System.Windows.Controls;

namespace CYTEREN.UI.Helper.Extensions;

public static class ListBoxExtensions
{
    /// <summary>
    /// Converts the SelectedItem to type T.
    /// </summary>
    /// <param name="object">The list whose selected item to convert</param>
    /// <typeparam name="T">The type to cast to.</typeparam>
    /// <returns>The selected item or <c>null</c>.</returns>
    public static T? GetSelectedItem<T>(this object? @object)
    {
        // Takes any object so an event sender can be passed directly; a non-ListBox or a selection
        // of another type yields default.
        if (@object is not ListBox listBox)
            return default;

        var selectedItem = listBox.SelectedItem;

        return listBox.SelectedItem is T t ? t : default;
    }
}
