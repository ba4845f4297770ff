namespace CYTEREN.UI.Models.Toasts;

/// <summary>
/// The kinds of toast the toast service shows.
/// </summary>
public enum ToastType
{
    ChatMessage,
    ChatMessageNoAction,
    Neon
}
