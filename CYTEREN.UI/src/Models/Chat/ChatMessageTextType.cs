namespace CYTEREN.UI.Models.Chat;

/// <summary>
/// What a chat message's text holds: plain text, or a "file:///" link to a received or sent file,
/// which is shown as an image when it names an image file.
/// </summary>
public enum ChatMessageTextType
{
    Default,
    File,
    Image
}
