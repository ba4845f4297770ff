/*
 * Presents one chat session to the UI as a reactive view model, either peer-to-peer or multi-user
 * depending on which constructor is used. Each constructor copies the session's current subject,
 * last message, new-message flag and (for peer-to-peer) hidden flag, then subscribes to the
 * session's change streams and re-publishes them on the UI scheduler through reactive properties.
 * The session's message list, and for peer-to-peer also its incoming and outgoing file transfer
 * lists, are projected through DynamicData into read-only collections that views bind to. Only the
 * peer-to-peer path resolves services, looks up the peer's account to build its status, and raises
 * sound, toast and notification alerts for new messages. Dispose releases whichever subscriptions
 * the chosen constructor created.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Services.Chat;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Notifications;
using CYTEREN.UI.Models.Toasts;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.Various;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Widgets.Chat.Controls;

public class ChatSessionViewModel : DisposableReactiveObject
{
    private readonly BaseChatSession _chatSession;
    /// <summary>
    /// Filled by the Bind(out ...) call in the constructor's message pipeline; the collection is
    /// owned by that subscription and stays current only while it is alive.
    /// </summary>
    private readonly ReadOnlyObservableCollection<ChatMessageViewModel> _chatMessages;
    private readonly ReadOnlyObservableCollection<ChatFileTransferViewModel> _incomingFileTransfers;
    private readonly ReadOnlyObservableCollection<ChatFileTransferViewModel> _outgoingFileTransfers;
    private readonly IChatService _chatService;
    private readonly IUciUserStateService _uciUserStateService;
    private readonly IUciAccountService _uciAccountService;
    private readonly IToastService _toastService;
    private readonly INotificationService _notificationService;
    private readonly IWorkspaceService _workspaceService;
    private readonly IAudioPlayerService _audioPlayerService;
    private readonly IStatusService _statusService;
    /// <summary>
    /// Guards Dispose so the subscription cleanup runs at most once.
    /// </summary>
    private bool _disposed;

    [Reactive]
    public string Subject { get; private set; }

    [Reactive]
    public ChatMessage LastChatMessage { get; private set; }

    [Reactive]
    public bool HasNewMessages { get; private set; }

    [Reactive]
    public bool IsHidden { get; private set; }

    /// <summary>
    /// Set asynchronously for peer-to-peer sessions once the account lookup finishes, so it is null
    /// until then; set immediately for multi-user sessions.
    /// </summary>
    [Reactive]
    public EntityStatusViewModel EntityStatus { get; private set; }

    public ReadOnlyObservableCollection<ChatMessageViewModel> ChatMessages => _chatMessages;

    public ReadOnlyObservableCollection<ChatFileTransferViewModel> IncomingFileTransfers => _incomingFileTransfers;

    public ReadOnlyObservableCollection<ChatFileTransferViewModel> OutgoingFileTransfers => _outgoingFileTransfers;

    public BaseChatSession ChatSession => _chatSession;

    public string PeerJabberId => _chatSession.PeerJabberId;

    /// <summary>
    /// Decided from the runtime type of the wrapped session, which depends on the constructor used.
    /// </summary>
    public bool IsPeerToPeerChatSession => _chatSession is Peer2PeerChatSession;

    public ReactiveCommand<Unit, Unit> CommandHideChatSession { get; }

    #region - - - - - - Constructors - - - - - -

    /// <summary>
    /// Initializes a new instance of the <see cref="ChatSessionViewModel"/> class for peer 2 peer chats.
    /// </summary>
    /// <param name="peer2PeerChatSession">The peer to peer chat session.</param>
    /// <param name="chatService">The chat service.</param>
    /// <param name="uciAccountService">The uci account service.</param>
    /// <param name="uciUserStateService">The uci user state service.</param>
    /// <param name="toastService">The toast service.</param>
    /// <param name="notificationService">The notification service.</param>
    /// <param name="workspaceService">The workspace service.</param>
    /// <param name="audioPlayerService">The audio player service.</param>
    /// <param name="statusService">The status service.</param>
    /// <param name="scheduler">The scheduler. (optional)</param>
    public ChatSessionViewModel(Peer2PeerChatSession peer2PeerChatSession,
        IChatService chatService = null,
        IUciAccountService uciAccountService = null,
        IUciUserStateService uciUserStateService = null,
        IToastService toastService = null,
        INotificationService notificationService = null,
        IWorkspaceService workspaceService = null,
        IAudioPlayerService audioPlayerService = null,
        IStatusService statusService = null,
        IScheduler scheduler = null)
    {
        _chatSession = peer2PeerChatSession;

        // An explicitly passed service takes precedence; otherwise it is resolved from the Splat
        // locator, which may itself return null if nothing is registered.
        _chatService = chatService ?? Locator.Current.GetService<IChatService>();
        _uciAccountService = uciAccountService ?? Locator.Current.GetService<IUciAccountService>();
        _uciUserStateService = uciUserStateService ?? Locator.Current.GetService<IUciUserStateService>();
        _toastService = toastService ?? Locator.Current.GetService<IToastService>();
        _notificationService = notificationService ?? Locator.Current.GetService<INotificationService>();
        _workspaceService = workspaceService ?? Locator.Current.GetService<IWorkspaceService>();
        _audioPlayerService = audioPlayerService ?? Locator.Current.GetService<IAudioPlayerService>();
        _statusService = statusService ?? Locator.Current.GetService<IStatusService>();

        Subject = peer2PeerChatSession.PeerName;
        LastChatMessage = peer2PeerChatSession.LastChatMessage;
        HasNewMessages = peer2PeerChatSession.HasNewMessages;
        IsHidden = peer2PeerChatSession.IsHidden;

        // The callback assigns EntityStatus with the result of the lookup; a missing Jabber id,
        // account or user state yields a status in the Other group.
        CreateEntityStatusAsync(peer2PeerChatSession.PeerJabberId).Await(entityStatusViewModel =>
        {
            EntityStatus = entityStatusViewModel;
        });

        // OnItemAdded sees the raw ChatMessage before transformation and before ObserveOn, so
        // alerting runs on the thread that produces the change. Sorting ascending by Timestamp
        // keeps the bound list chronological even when messages arrive out of order.
        _chatMessagesSubscribe = peer2PeerChatSession
            .Connect()
            .OnItemAdded(OnChatMessageAdded)
            .Transform(chatMessage => new ChatMessageViewModel(chatMessage))
            .Sort(SortExpressionComparer<ChatMessageViewModel>.Ascending(chatMessageViewModel => chatMessageViewModel.Timestamp))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _chatMessages)
            .Subscribe();

        // Each transfer view model gets the session as well as its details; incoming and outgoing
        // lists are bound separately.
        _incomingFileTransfersSubscribe = peer2PeerChatSession
            .ConnectIncomingFileTransferList()
            .Transform(fileTransferDetails => new ChatFileTransferViewModel(peer2PeerChatSession, fileTransferDetails))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _incomingFileTransfers)
            .Subscribe();

        _outgoingFileTransfersSubscribe = peer2PeerChatSession
            .ConnectOutgoingFileTransferList()
            .Transform(fileTransferDetails => new ChatFileTransferViewModel(peer2PeerChatSession, fileTransferDetails))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _outgoingFileTransfers)
            .Subscribe();

        // Throttle publishes a value only after 150 ms without a newer one, so changes at 0, 100
        // and 200 ms yield a single update at about 350 ms carrying the 200 ms value.
        _lastChatMessageSubscribe = peer2PeerChatSession
            .LastChatMessageChanged
            .Throttle(TimeSpan.FromMilliseconds(150))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(lastChatMessage => LastChatMessage = lastChatMessage);

        _hasNewMessagesSubscribe = peer2PeerChatSession
            .HasNewMessagesChanged
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(hasNewMessages => HasNewMessages = hasNewMessages);

        _isHiddenSubscribe = peer2PeerChatSession
            .IsHiddenChanged
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(isHidden => IsHidden = isHidden);

        CommandHideChatSession = ReactiveCommand.Create(HideChatSession);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ChatSessionViewModel"/> class for multi user chats.
    /// </summary>
    /// <param name="multiUserChatSession">The multi user chat session.</param>
    /// <param name="scheduler">The scheduler. (optional)</param>
    public ChatSessionViewModel(MultiUserChatSession multiUserChatSession,
        IScheduler scheduler = null)
    {
        _chatSession = multiUserChatSession;

        // Persistent rooms get the Room group and all others TransientRoom; no account lookup
        // happens for multi-user sessions.
        EntityStatus = new EntityStatusViewModel(multiUserChatSession.IsPersistentMultiUserChat ? EntityStatusGroup.Room : EntityStatusGroup.TransientRoom);

        Subject = multiUserChatSession.Subject;
        LastChatMessage = multiUserChatSession.LastChatMessage;
        HasNewMessages = multiUserChatSession.HasNewMessages;
        IsHidden = multiUserChatSession.IsHidden;

        // Only the multi-user path tracks subject changes; the peer-to-peer subject stays the peer
        // name read at construction.
        _subjectSubscribe = multiUserChatSession
            .HasSubjectChanged
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(subject => Subject = subject);

        _lastChatMessageSubscribe = multiUserChatSession
            .LastChatMessageChanged
            .Throttle(TimeSpan.FromMilliseconds(150))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(lastChatMessage => LastChatMessage = lastChatMessage);

        _hasNewMessagesSubscribe = multiUserChatSession
            .HasNewMessagesChanged
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(hasNewMessages => HasNewMessages = hasNewMessages);

        // Unlike the peer-to-peer pipeline, there is no sort and no OnItemAdded hook, so messages
        // keep source order and trigger no sound or toast.
        _chatMessagesSubscribe = multiUserChatSession
            .Connect()
            .Transform(chatMessage => new ChatMessageViewModel(chatMessage))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _chatMessages)
            .Subscribe();

        // The canExecute stream is a constant false, so the hide command can never run for
        // multi-user sessions.
        CommandHideChatSession = ReactiveCommand.Create(HideChatSession, Observable.Return(false));
    }
    #endregion

    #region - - - - - - Methods - - - - - -
    public void SendFile(string filePath)
    {
        // Returns without action for anything other than a peer-to-peer session; only that
        // constructor resolves _chatService.
        if (_chatSession is not Peer2PeerChatSession peer2PeerChatSession)
            return;

        _chatService.SendFile(peer2PeerChatSession, filePath);
    }

    /// <summary>
    /// Maps the lookup outcome to a status: no user found gives the Other group, otherwise the User
    /// group built from the user data.
    /// </summary>
    private async Task<EntityStatusViewModel> CreateEntityStatusAsync(string jabberId)
    {
        var uciUser = await GetUciUserAsync(jabberId);

        return uciUser == null 
            ? new EntityStatusViewModel(EntityStatusGroup.Other) 
            : new EntityStatusViewModel(uciUser, EntityStatusGroup.User);
    }

    /// <summary>
    /// Chains two lookups: the Jabber id is searched as an account, then that account's state is
    /// fetched; a null at any step returns null.
    /// </summary>
    private async Task<UciUser> GetUciUserAsync(string jabberId)
    {
        if (string.IsNullOrEmpty(jabberId))
            return null;

        var uciUserData = await _uciAccountService.SearchAccountAsync(UciUserDataSearchType.Jabber, jabberId);
        if (uciUserData == null)
            return null;

        var uciUserState = await _uciUserStateService.GetUciUserStateAsync(uciUserData.AccountId, true);
        if (uciUserState == null)
            return null;

        return new UciUser(uciUserData, uciUserState);
    }

    /// <summary>
    /// Called for each message added to the peer-to-peer session, including those present when the
    /// subscription first connects.
    /// </summary>
    private void OnChatMessageAdded(ChatMessage chatMessage)
    {
        var isOutbound = chatMessage.Outbound;
        var wasSeen = chatMessage.Seen;
        var timestamp = chatMessage.Timestamp;

        if (!IsNotifyUserRequired(isOutbound, wasSeen, timestamp))
            return;

        NotifyUser(chatMessage);
    }

    /// <summary>
    /// Only inbound, unseen messages newer than the process start qualify; a message timestamped
    /// before the application started, such as history loaded at startup, returns false. A
    /// timestamp equal to the start time also counts as old.
    /// </summary>
    private bool IsNotifyUserRequired(bool isOutbound, bool wasSeen, DateTime timestamp)
    {
        // Read on every call.
        var processStartTime = ProcessUtils.GetProcessStartTime();

        if (isOutbound)
            return false;

        if (wasSeen)
            return false;

        if (timestamp <= processStartTime)
            return false;

        return true;
    }

    /// <summary>
    /// The sound plays whenever its setting is on, even if the user is already looking at the chat;
    /// toast and notification additionally require their setting and that the message is not
    /// visible.
    /// </summary>
    private void NotifyUser(ChatMessage chatMessage)
    {
        if (SettingsManager.Settings.PlaySoundOnNewChatMessage)
        {
            _audioPlayerService.PlayAsync(SettingsManager.Settings.SoundFileOnNewChatMessage);
        }

        if (!SettingsManager.Settings.ShowNotificationOnNewChatMessage)
            return;

        if (CanUserSeeChatMessage())
            return;

        // Keys passed to the toast service as its data.
        var data = new System.Collections.Generic.Dictionary<string, string>()
        {
            { "name", chatMessage.DisplayName },
            { "messageText", chatMessage.MessageText },
            { "jabberId", chatMessage.PeerJabberId }
        };

        // A locked Windows session selects the ChatMessageNoAction toast type instead of
        // ChatMessage. The toast and notification services are null-checked, but _statusService is
        // dereferenced directly.
        _toastService?.TriggerToastNotification(_statusService.IsWindowsSessionLocked ? ToastType.ChatMessageNoAction : ToastType.ChatMessage, data);
        _notificationService?.AddNotification(new ChatMessageNotification(chatMessage));
    }

    /// <summary>
    /// True only when the application is activated and the default Chat workspace is selected;
    /// either condition alone still leads to a notification.
    /// </summary>
    private bool CanUserSeeChatMessage()
    {
        var isApplicationActivated = NativeUtils.IsApplicationActivated();
        var isChatWorkspaceSelected = _workspaceService.IsDefaultWorkspaceSelected(DefaultWorkspace.Chat);

        return isApplicationActivated && isChatWorkspaceSelected;
    }

    /// <summary>
    /// Delegates to the session, whose IsHiddenChanged stream then updates IsHidden for
    /// peer-to-peer sessions.
    /// </summary>
    private void HideChatSession()
    {
        _chatSession.HideChatSession();
    }

    #region - - - - - - Dispose - - - - - -
    /// <summary>
    /// Null-conditional disposal is needed because each constructor leaves some subscriptions
    /// unset: multi-user sessions have no file transfer or hidden-flag subscriptions, and
    /// peer-to-peer sessions have no subject subscription. The base Dispose is called on every
    /// invocation, even after the first.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _subjectSubscribe?.Dispose();
                _chatMessagesSubscribe?.Dispose();
                _incomingFileTransfersSubscribe?.Dispose();
                _outgoingFileTransfersSubscribe?.Dispose();
                _lastChatMessageSubscribe?.Dispose();
                _hasNewMessagesSubscribe?.Dispose();
                _isHiddenSubscribe?.Dispose();
                CommandHideChatSession?.Dispose();
                EntityStatus?.Dispose();
                // Clearing the reactive property raises a change notification so bound views
                // release the disposed status.
                EntityStatus = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
    #endregion
    #endregion

    #region - - - - - - Private Fields - - - - - -
    /// <summary>
    /// Assigned only in the constructors; which of these are non-null depends on the session kind.
    /// </summary>
    private readonly IDisposable _subjectSubscribe;
    private readonly IDisposable _chatMessagesSubscribe;
    private readonly IDisposable _incomingFileTransfersSubscribe;
    private readonly IDisposable _outgoingFileTransfersSubscribe;
    private readonly IDisposable _lastChatMessageSubscribe;
    private readonly IDisposable _hasNewMessagesSubscribe;
    private readonly IDisposable _isHiddenSubscribe;
    #endregion
}
