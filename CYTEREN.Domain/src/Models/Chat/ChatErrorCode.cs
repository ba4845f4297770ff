namespace CYTEREN.Domain.Models.Chat;

/// <summary>
/// Results of sending a chat message: 0 when it was sent, otherwise an HTTP-like status code.
/// </summary>
public static class ChatErrorCode
{
   public const int NoErrorInMessageSent = 0;
}
