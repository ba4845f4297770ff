using System.Threading.Tasks;

namespace CYTEREN.UI.Controls;

/// <summary>
/// The view model behind a <see cref="CustomSearchTextBox"/> that looks up its suggestions: the box
/// asks it for suggestions to each valid text typed and clears them when the text is emptied.
/// </summary>
public interface ISuggestionProvider
{
    bool IsSearchTermValid(string searchTerm);

    Task GetSuggestionsAsync(string searchTerm);

    void ClearSuggestions();
}
