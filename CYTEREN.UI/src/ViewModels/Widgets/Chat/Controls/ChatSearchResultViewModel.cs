/*
 * Wraps one collection of chat messages found by a search, exposing its title and timestamp and
 * one search result view per message.
 */
using CYTEREN.Domain.Models.Chat;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYTEREN.UI.ViewModels.Widgets.Chat.Controls;

public class ChatSearchResultViewModel
{
    private readonly ChatMessageCollection _messageCollection;

    public string Title => _messageCollection.Title;
    public DateTime Timestamp => _messageCollection.Timestamp;
    public List<ChatSearchResultMessageViewModel> ChatSearchResultMessages { get; }

    public ChatSearchResultViewModel(ChatMessageCollection messageCollection)
    {
        _messageCollection = messageCollection;

        // The list is built once here, in the order of the collection's messages.
        ChatSearchResultMessages = messageCollection.ChatMessages
            .Select(x => new ChatSearchResultMessageViewModel(x))
            .ToList();
    }
}
