namespace CYTEREN.UI.Models.Chat;

/// <summary>
/// Where the chat search looks: in all chat sessions on the server, or only in the selected one.
/// </summary>
public enum ChatSearchMode
{
    All,
    Me
}
