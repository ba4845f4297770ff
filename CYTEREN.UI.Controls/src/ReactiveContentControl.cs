/*
 * A content control that turns its ViewModel property into displayed content by resolving a view
 * through a view locator each time the property changes.
 */
namespace CYTEREN.UI.Controls;

public class ReactiveContentControl : ContentControl
{
    public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
        nameof( ViewModel ),
        typeof( object ),
        typeof( ReactiveContentControl ),
        new PropertyMetadata( OnViewModelChanged ) );

    public object ViewModel
    {
        get => GetValue( ViewModelProperty );
        set => SetValue( ViewModelProperty, value );
    }

    private static void OnViewModelChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
        ( ( ReactiveContentControl )d ).ResolveViewForViewModel( e.NewValue );
    }

    public IViewLocator ViewLocator { get; set; }

    private void ResolveViewForViewModel( object viewModel )
    {
        if( viewModel == null )
        {
            // A null view model clears the content and skips view lookup.
            Content = null;
            return;
        }

        // The control's own locator is used first, then ViewLocatorEx.Current, then ReactiveUI's
        // global locator.
        var viewLocator = ViewLocator ?? ViewLocatorEx.Current ?? ReactiveUI.ViewLocator.Current;

        var view = viewLocator.ResolveView( viewModel );
        // When no view resolves, the previous content stays in place.
        if( view == null )
        {
            return;
        }

        view.ViewModel = viewModel;
        Content = view;
    }
}
