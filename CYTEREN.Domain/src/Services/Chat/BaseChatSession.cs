using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Chat;

namespace CYTEREN.Domain.Services.Chat;

/// <summary>
/// What a peer-to-peer chat and a chat room have in common: the messages of the conversation,
/// the latest of them, whether there are unread ones, the subject and whether the session is
/// hidden. The messages of a peer-to-peer chat are kept in the chat history; those of a chat room
/// only live as long as the session.
/// </summary>
public abstract class BaseChatSession : IDisposable
{
    /// <summary>
    /// Messages read from the chat history when a peer-to-peer session is opened.
    /// </summary>
    private const int InitialHistoryMessageCount = 20;

    private readonly Logger _logger;
    private readonly object _lock = new();
    private readonly SourceList<ChatMessage> _chatMessages = new();
    private readonly HashSet<string> _messageHashes = new();
    private readonly ISubject<string> _hasSubjectChanged = new ReplaySubject<string>(1);
    private readonly ISubject<ChatMessage> _lastChatMessageChanged = new ReplaySubject<ChatMessage>(1);
    private readonly ISubject<bool> _hasNewMessagesChanged = new ReplaySubject<bool>(1);
    private readonly ISubject<bool> _isHiddenChanged = new ReplaySubject<bool>(1);
    private string _subject;

    internal ChatService ChatService { get; }

    public string OwnJabberId { get; }

    /// <summary>
    /// Bare Jabber ID of the peer, or the Jabber ID of the chat room.
    /// </summary>
    public string PeerJabberId { get; }

    public string PeerName { get; }

    public bool IsMultiUserChat { get; }

    /// <summary>
    /// Address (with resource, where known) of the last received message.
    /// </summary>
    public string LastReceivedJabberId { get; private set; }

    public string Subject
    {
        get => _subject;
        protected set
        {
            _subject = value;
            _hasSubjectChanged.OnNext(value);
        }
    }

    public IObservable<string> HasSubjectChanged => _hasSubjectChanged.AsObservable();

    public ChatMessage LastChatMessage { get; private set; }

    public IObservable<ChatMessage> LastChatMessageChanged => _lastChatMessageChanged.AsObservable();

    public bool HasNewMessages { get; private set; }

    public IObservable<bool> HasNewMessagesChanged => _hasNewMessagesChanged.AsObservable();

    public bool IsHidden { get; private set; }

    public IObservable<bool> IsHiddenChanged => _isHiddenChanged.AsObservable();

    protected BaseChatSession(ChatService chatService, string ownJabberId, string peerJabberId, string peerName,
        ChatSession chatSession, bool isMultiUserChat)
    {
        _logger = NLogConfigurator.GetLogger4CurrentClass(chatService.AgentName);
        ChatService = chatService;
        OwnJabberId = ownJabberId;
        PeerJabberId = peerJabberId;
        PeerName = peerName;
        IsMultiUserChat = isMultiUserChat;
        IsHidden = chatSession?.IsHidden ?? false;

        LoadMessagesFromHistory(InitialHistoryMessageCount);
    }

    public IObservable<IChangeSet<ChatMessage>> Connect()
    {
        return _chatMessages.Connect();
    }

    /// <summary>
    /// Sends a message; returns ChatErrorCode.NoErrorInMessageSent or an error code.
    /// </summary>
    public abstract Task<int> SendChatMessageAsync(string message, string resource);

    internal void AddSentChatMessage(string packetId, string messageText, DateTime timestamp)
    {
        AddChatMessage(new ChatMessage(OwnJabberId, PeerJabberId, packetId, messageText, true, timestamp, true,
            ChatService.DisplayName));
    }

    /// <summary>
    /// A delayed message is one replayed from the server's history, so it counts as seen. A new
    /// unseen message shows a hidden session again.
    /// </summary>
    internal void AddReceivedChatMessage(string fromJabberId, string packetId, string messageText, DateTime timestamp,
        string displayName, bool isDelayed = false)
    {
        if (!string.IsNullOrEmpty(fromJabberId))
        {
            LastReceivedJabberId = fromJabberId;
        }

        var chatMessage = new ChatMessage(OwnJabberId, string.IsNullOrEmpty(fromJabberId) ? PeerJabberId : fromJabberId,
            packetId, messageText, false, timestamp, isDelayed, displayName);
        if (!AddChatMessage(chatMessage) || chatMessage.Seen)
        {
            return;
        }

        SetHasNewMessages(true);
        ShowChatSession();
    }

    /// <summary>
    /// Adds a message unless the session or the chat history already holds it (same hash).
    /// </summary>
    private bool AddChatMessage(ChatMessage chatMessage)
    {
        lock (_lock)
        {
            if (_messageHashes.Contains(chatMessage.MessageHash))
            {
                return false;
            }

            if (!IsMultiUserChat && !ChatService.ChatHistoryController.AddChatMessage(chatMessage))
            {
                return false;
            }

            _messageHashes.Add(chatMessage.MessageHash);
            _chatMessages.Add(chatMessage);
            UpdateLastChatMessage(chatMessage);
            return true;
        }
    }

    private void UpdateLastChatMessage(ChatMessage chatMessage)
    {
        if (LastChatMessage != null && LastChatMessage.Timestamp > chatMessage.Timestamp)
        {
            return;
        }

        LastChatMessage = chatMessage;
        _lastChatMessageChanged.OnNext(chatMessage);
    }

    private void SetHasNewMessages(bool hasNewMessages)
    {
        HasNewMessages = hasNewMessages;
        _hasNewMessagesChanged.OnNext(hasNewMessages);
    }

    public void SetAllMessagesSeen()
    {
        lock (_lock)
        {
            foreach (var chatMessage in _chatMessages.Items)
            {
                chatMessage.SetSeen(true);
            }
        }

        if (!IsMultiUserChat)
        {
            ChatService.ChatHistoryController.SetMessagesSeen(PeerJabberId);
        }

        SetHasNewMessages(false);
    }

    public void HideChatSession()
    {
        SetIsHidden(true);
    }

    internal void ShowChatSession()
    {
        SetIsHidden(false);
    }

    private void SetIsHidden(bool isHidden)
    {
        if (IsHidden == isHidden)
        {
            return;
        }

        _logger.Trace($"{PeerJabberId} hidden: {isHidden}");
        IsHidden = isHidden;
        if (!IsMultiUserChat)
        {
            ChatService.ChatHistoryController.SetChatSessionHidden(PeerJabberId, isHidden);
        }

        _isHiddenChanged.OnNext(isHidden);
    }

    /// <summary>
    /// Adds the next older messages of the chat history to the session.
    /// </summary>
    public async Task LoadMoreMessagesFromHistoryAsync(int maxMessages)
    {
        await Task.Run(() => LoadMessagesFromHistory(maxMessages));
    }

    private void LoadMessagesFromHistory(int maxMessages)
    {
        if (IsMultiUserChat)
        {
            return;
        }

        try
        {
            lock (_lock)
            {
                var chatMessages = ChatService.ChatHistoryController
                    .GetMessages(PeerJabberId, null, _chatMessages.Count, maxMessages)
                    .Where(chatMessage => _messageHashes.Add(chatMessage.MessageHash))
                    .ToList();
                if (chatMessages.Count == 0)
                {
                    return;
                }

                _chatMessages.AddRange(chatMessages);
                foreach (var chatMessage in chatMessages)
                {
                    UpdateLastChatMessage(chatMessage);
                }

                if (chatMessages.Any(chatMessage => !chatMessage.Outbound && !chatMessage.Seen))
                {
                    SetHasNewMessages(true);
                }
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }
    }

    public void Dispose()
    {
        _chatMessages.Dispose();
    }
}
