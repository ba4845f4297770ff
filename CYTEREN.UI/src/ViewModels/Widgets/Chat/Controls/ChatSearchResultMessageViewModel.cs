using CYTEREN.Domain.Models.Chat;
using CYTEREN.UI.Models.Chat;
using CYTEREN.Utils;
using System;

namespace CYTEREN.UI.ViewModels.Widgets.Chat.Controls;

public class ChatSearchResultMessageViewModel
{
    public string Name { get; }
    public TimeSpan Time { get; }
    public string MessageText { get; }
    public bool Outbound { get; }
    public ChatMessageTextType ChatMessageTextType { get; private set; }

    public ChatSearchResultMessageViewModel(ChatMessage chatMessage)
    {
        Name = chatMessage.DisplayName;
        Time = chatMessage.Timestamp.TimeOfDay;
        MessageText = chatMessage.MessageText;
        Outbound = chatMessage.Outbound;

        SetChatMessageType(chatMessage.MessageText);
    }

    /// <summary>
    /// Image links are classed as File here, unlike in ChatMessageViewModel.
    /// </summary>
    private void SetChatMessageType(string text)
    {
        if (!text.StartsWith("file:///"))
        {
            ChatMessageTextType = ChatMessageTextType.Default;
            return;
        }

        ChatMessageTextType = ChatMessageTextType.File;
    }
}
