/*
 * A button with an IsLoading flag, default false, and a spinner brush, default white, that its
 * template can bind to.
 */
namespace CYTEREN.UI.Controls;

public class LoadingButton : Button
{
    public static readonly DependencyProperty IsLoadingProperty =
        DependencyProperty.Register( nameof(IsLoading), typeof( bool ), typeof( LoadingButton ),
            new PropertyMetadata( false ) );

    public static readonly DependencyProperty SpinnerColorProperty =
        DependencyProperty.Register( nameof(SpinnerColor), typeof( Brush ), typeof( LoadingButton ),
            new PropertyMetadata( Brushes.White ) );

    public bool IsLoading
    {
        get => (bool) GetValue( IsLoadingProperty );
        set => SetValue( IsLoadingProperty, value );
    }

    public Brush SpinnerColor
    {
        get => (Brush) GetValue( SpinnerColorProperty );
        set => SetValue( SpinnerColorProperty, value );
    }

    static LoadingButton()
    {
        // Without this override the control would keep Button's default style instead of a style
        // keyed to LoadingButton.
        DefaultStyleKeyProperty.OverrideMetadata( typeof( LoadingButton ),
            new FrameworkPropertyMetadata( typeof( LoadingButton ) ) );
    }
}
