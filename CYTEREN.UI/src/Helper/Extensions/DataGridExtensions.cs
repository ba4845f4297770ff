/*
 * Row helpers that toggle or force a DataGridRow's selection, and focus a row before moving focus
 * on to the next element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CYTEREN.UI.Helper.Extensions;

public static class DataGridExtensions
{
    public static void SelectOrDeselectRow(this DataGridRow dataGridRow, bool? overrideSelectedWith = null)
    {
        // With null the selection toggles; true or false sets it outright.
        dataGridRow.IsSelected = overrideSelectedWith ?? !dataGridRow.IsSelected;
    }
        
    public static void SetFocus(this DataGridRow dataGridRow)
    {
        dataGridRow.Focusable = true;
        dataGridRow.Focus();
        // The row is made focusable and focused first. Focus then moves from whatever element now
        // holds keyboard focus to the next one.
        var tReq = new TraversalRequest(FocusNavigationDirection.Next);
        (Keyboard.FocusedElement as UIElement)?.MoveFocus(tReq);
    }
}
