using System.Collections;

namespace CYTEREN.UI.Controls;

/// <summary>
/// A search box that lists ItemsSource as suggestions below itself while it has text. A suggestion
/// chosen by click or by Enter becomes SelectedItem, and PostSelectionFinished tells how it was
/// chosen. The Down key moves from the text into the list, Escape closes it. When the DataContext is
/// an <see cref="ISuggestionProvider"/>, the box asks it for the suggestions to the typed text.
/// </summary>
public class CustomSearchTextBox : WatermarkTextBox
{
    public static readonly DependencyProperty ItemsSourceProperty =
        DependencyProperty.Register( nameof(ItemsSource), typeof( IEnumerable ), typeof( CustomSearchTextBox ),
            new PropertyMetadata( null, ( d, _ ) => ( (CustomSearchTextBox) d ).UpdateSuggestions() ) );

    public static readonly DependencyProperty SelectedItemProperty =
        DependencyProperty.Register( nameof(SelectedItem), typeof( object ), typeof( CustomSearchTextBox ),
            new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault ) );

    private readonly ListBox _suggestions;
    private readonly Popup _popup;

    public event EventHandler<PostSelectionFinishedArgs> PostSelectionFinished;

    public IEnumerable ItemsSource
    {
        get => (IEnumerable) GetValue( ItemsSourceProperty );
        set => SetValue( ItemsSourceProperty, value );
    }

    public object SelectedItem
    {
        get => GetValue( SelectedItemProperty );
        set => SetValue( SelectedItemProperty, value );
    }

    public CustomSearchTextBox()
    {
        // Each suggestion is a view model and shows as its view.
        var suggestionView = new FrameworkElementFactory( typeof( ReactiveContentControl ) );
        suggestionView.SetBinding( ReactiveContentControl.ViewModelProperty, new Binding() );
        _suggestions = new ListBox { MaxHeight = 240, ItemTemplate = new DataTemplate { VisualTree = suggestionView } };
        _suggestions.SetBinding( ItemsControl.ItemsSourceProperty,
            new Binding( nameof(ItemsSource) ) { Source = this } );
        _suggestions.PreviewMouseLeftButtonUp += OnSuggestionClicked;
        _suggestions.PreviewKeyDown += OnSuggestionKeyDown;

        _popup = new Popup
        {
            PlacementTarget = this,
            Placement = PlacementMode.Bottom,
            StaysOpen = false,
            Child = _suggestions,
        };

        TextChanged += ( _, _ ) => RequestSuggestions();
    }

    /// <summary>
    /// An emptied box clears the suggestions; a text the provider takes as valid is searched, and
    /// the list is shown again once the search has finished.
    /// </summary>
    private async void RequestSuggestions()
    {
        UpdateSuggestions();

        if( DataContext is not ISuggestionProvider suggestionProvider )
        {
            return;
        }

        string searchTerm = Text;

        if( string.IsNullOrEmpty( searchTerm ) )
        {
            suggestionProvider.ClearSuggestions();
            return;
        }

        if( !suggestionProvider.IsSearchTermValid( searchTerm ) )
        {
            return;
        }

        await suggestionProvider.GetSuggestionsAsync( searchTerm );
        UpdateSuggestions();
    }

    protected override void OnPreviewKeyDown( KeyEventArgs e )
    {
        base.OnPreviewKeyDown( e );

        if( e.Key == Key.Down && _popup.IsOpen && _suggestions.Items.Count > 0 )
        {
            _suggestions.SelectedIndex = 0;
            ( _suggestions.ItemContainerGenerator.ContainerFromIndex( 0 ) as UIElement )?.Focus();
            e.Handled = true;
        }
        else if( e.Key == Key.Escape )
        {
            _popup.IsOpen = false;
        }
    }

    /// <summary>
    /// The list shows while the box has text and there is something to suggest.
    /// </summary>
    private void UpdateSuggestions()
    {
        _popup.MinWidth = ActualWidth;
        _popup.IsOpen = IsKeyboardFocusWithin && !string.IsNullOrEmpty( Text ) && ItemsSource?.Cast<object>().Any() == true;
    }

    private void OnSuggestionClicked( object sender, MouseButtonEventArgs e )
    {
        if( ItemsControl.ContainerFromElement( _suggestions, (DependencyObject) e.OriginalSource ) is ListBoxItem item )
        {
            FinishSelection( item.DataContext, EventCause.Mouse );
        }
    }

    private void OnSuggestionKeyDown( object sender, KeyEventArgs e )
    {
        switch( e.Key )
        {
            case Key.Enter when _suggestions.SelectedItem != null:
                FinishSelection( _suggestions.SelectedItem, EventCause.KeyboardKey );
                e.Handled = true;
                break;
            case Key.Escape:
                _popup.IsOpen = false;
                Focus();
                e.Handled = true;
                break;
        }
    }

    private void FinishSelection( object item, EventCause eventCause )
    {
        SelectedItem = item;
        _popup.IsOpen = false;
        Focus();
        PostSelectionFinished?.Invoke( this, new PostSelectionFinishedArgs( eventCause ) );
    }
}
