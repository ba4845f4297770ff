namespace CYTEREN.UI.Controls;

/// <summary>
/// The text box of the search and filter fields; it looks and behaves like a WatermarkTextBox.
/// </summary>
public class SearchTextBox : WatermarkTextBox
{
}
