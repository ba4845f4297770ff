/*
 * A read-only, undo-free text box that shows a HotKey dependency property as its combination text,
 * and rewrites Text each time the property changes.
 */
using Key = System.Windows.Input.Key;
using ModifierKeys = System.Windows.Input.ModifierKeys;

namespace CYTEREN.UI.Controls;

public class HotKeyTextBox : TextBox
{
    public static readonly DependencyProperty HotKeyProperty = DependencyProperty.Register( nameof(HotKey),
        typeof( HotKey ), typeof( HotKeyTextBox ),
        new FrameworkPropertyMetadata( HotKeyChanged ) );

    private static void HotKeyChanged( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
        if( sender is HotKeyTextBox hkTextBox )
        {
            hkTextBox.Text = hkTextBox.HotKey.GetHotKeyText() ?? string.Empty;
        }
    }

    public HotKey HotKey
    {
        get => (HotKey) GetValue( HotKeyProperty );
        set => SetValue( HotKeyProperty, value );
    }

    public HotKeyTextBox()
    {
        this.IsReadOnly = true;
        this.IsReadOnlyCaretVisible = false;
        this.IsUndoEnabled = false;

        // Hides a context menu only if one is already assigned at construction time.
        if( ContextMenu != null )
        {
            ContextMenu.Visibility = Visibility.Collapsed;
        }

        // The change callback does not run for the default value, so the text for an unset hot
        // key, the None placeholder, is set here.
        this.Text = HotKey.GetHotKeyText() ?? string.Empty;
    }
}
