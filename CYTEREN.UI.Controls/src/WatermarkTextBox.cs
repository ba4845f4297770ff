namespace CYTEREN.UI.Controls;

/// <summary>
/// A text box that shows a hint while it is empty. The hint comes from the style in
/// Themes/Generic.xaml.
/// </summary>
public class WatermarkTextBox : TextBox
{
    public static readonly DependencyProperty WatermarkProperty =
        DependencyProperty.Register( nameof(Watermark), typeof( string ), typeof( WatermarkTextBox ),
            new PropertyMetadata( string.Empty ) );

    public string Watermark
    {
        get => (string) GetValue( WatermarkProperty );
        set => SetValue( WatermarkProperty, value );
    }

    static WatermarkTextBox()
    {
        DefaultStyleKeyProperty.OverrideMetadata( typeof( WatermarkTextBox ),
            new FrameworkPropertyMetadata( typeof( WatermarkTextBox ) ) );
    }
}
