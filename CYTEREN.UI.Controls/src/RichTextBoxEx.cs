using System.Windows.Documents;

namespace CYTEREN.UI.Controls;

/// <summary>
/// A rich text box whose plain text can be bound through Text. Setting Text replaces the document
/// with one paragraph; editing the document updates Text.
/// </summary>
public class RichTextBoxEx : RichTextBox
{
    public static readonly DependencyProperty TextProperty =
        DependencyProperty.Register( nameof(Text), typeof( string ), typeof( RichTextBoxEx ),
            new FrameworkPropertyMetadata( string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                ( d, e ) => ( (RichTextBoxEx) d ).ReplaceDocument( (string) e.NewValue ) ) );

    private bool _isUpdatingText;

    public string Text
    {
        get => (string) GetValue( TextProperty );
        set => SetValue( TextProperty, value );
    }

    private void ReplaceDocument( string text )
    {
        if( _isUpdatingText )
        {
            return;
        }

        Document = new FlowDocument( new Paragraph( new Run( text ?? string.Empty ) ) );
    }

    protected override void OnTextChanged( TextChangedEventArgs e )
    {
        base.OnTextChanged( e );

        // The document ends every paragraph with a line break, which is not part of the text.
        var text = new TextRange( Document.ContentStart, Document.ContentEnd ).Text;
        if( text.EndsWith( Environment.NewLine, StringComparison.Ordinal ) )
        {
            text = text.Substring( 0, text.Length - Environment.NewLine.Length );
        }

        _isUpdatingText = true;
        SetCurrentValue( TextProperty, text );
        _isUpdatingText = false;
    }
}
