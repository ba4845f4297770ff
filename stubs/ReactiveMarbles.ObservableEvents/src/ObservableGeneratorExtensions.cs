// Stand-in for the Events() extension methods that ReactiveMarbles.ObservableEvents generates; like the generated ones they are in the global namespace, one per type, the most derived type winning.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ReactiveMarbles.ObservableEvents;

public static class ObservableGeneratorExtensions
{
    public static RxUIElementEvents Events(this UIElement item) => new(item);

    public static RxFrameworkElementEvents Events(this FrameworkElement item) => new(item);

    public static RxControlEvents Events(this Control item) => new(item);

    public static RxWindowEvents Events(this Window item) => new(item);

    public static RxTextBoxBaseEvents Events(this TextBoxBase item) => new(item);

    public static RxSelectorEvents Events(this Selector item) => new(item);

    public static RxDataGridEvents Events(this DataGrid item) => new(item);

    public static RxScrollViewerEvents Events(this ScrollViewer item) => new(item);

    public static RxButtonBaseEvents Events(this ButtonBase item) => new(item);

    public static RxMenuItemEvents Events(this MenuItem item) => new(item);
}
