/*
 * An immutable pair of a search term and a ChatSearchMode, both fixed at construction.
 */
using CYTEREN.UI.Models.Chat;

namespace CYTEREN.UI.Models.Filter;

public class ChatFilter
{
    public string SearchTerm { get; }
    public ChatSearchMode ChatSearchMode { get; }
        
    public ChatFilter(string searchTerm, ChatSearchMode chatSearchMode)
    {
        SearchTerm = searchTerm;
        ChatSearchMode = chatSearchMode;
    }
}
