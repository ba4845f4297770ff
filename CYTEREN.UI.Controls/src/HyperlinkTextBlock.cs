/*
 * Rebuilds the inlines each time the bound Text changes: plain runs for the text between matches
 * of the address pattern, hyperlinks for the matches. Text hides TextBlock.Text so its change
 * callback can rebuild Inlines. A link click hands the address to the shell.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Documents;

namespace CYTEREN.UI.Controls;

/// <summary>
/// A text block whose web addresses (http://, https:// or www.) are links that open in the
/// default browser.
/// </summary>
public class HyperlinkTextBlock : TextBlock
{
    /// <summary>
    /// \b keeps a match from starting inside a word; the address runs up to whitespace, an angle
    /// bracket or a double quote, so a period or parenthesis that follows it is kept in the link.
    /// </summary>
    private static readonly Regex LinkPattern = new( @"\b(?:https?://|www\.)[^\s<>""]+", RegexOptions.IgnoreCase );

    public new static readonly DependencyProperty TextProperty =
        DependencyProperty.Register( nameof(Text), typeof( string ), typeof( HyperlinkTextBlock ),
            new PropertyMetadata( string.Empty, ( d, e ) => ( (HyperlinkTextBlock) d ).BuildInlines( (string) e.NewValue ) ) );

    public new string Text
    {
        get => (string) GetValue( TextProperty );
        set => SetValue( TextProperty, value );
    }

    private void BuildInlines( string text )
    {
        Inlines.Clear();
        if( string.IsNullOrEmpty( text ) )
        {
            return;
        }

        // position is the end of the consumed text. For 20 characters with one match at index 6 of
        // length 8: a run of 0–5, the link, position 14, then a run of 14–19.
        var position = 0;
        foreach( Match match in LinkPattern.Matches( text ) )
        {
            if( match.Index > position )
            {
                Inlines.Add( new Run( text.Substring( position, match.Index - position ) ) );
            }

            var address = match.Value.StartsWith( "www.", StringComparison.OrdinalIgnoreCase ) ? "http://" + match.Value : match.Value;
            if( Uri.TryCreate( address, UriKind.Absolute, out var uri ) )
            {
                var link = new Hyperlink( new Run( match.Value ) ) { NavigateUri = uri };
                link.RequestNavigate += ( _, e ) => Process.Start( new ProcessStartInfo( e.Uri.AbsoluteUri ) { UseShellExecute = true } );
                Inlines.Add( link );
            }
            else
            {
                Inlines.Add( new Run( match.Value ) );
            }

            position = match.Index + match.Length;
        }

        if( position < text.Length )
        {
            Inlines.Add( new Run( text.Substring( position ) ) );
        }
    }
}
