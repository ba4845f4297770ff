/*
 * Backs the chat widget with two bound lists: the chat sessions and the message search results.
 * Peer-to-peer and multi-user sessions from the chat service are merged into one list, filtered by
 * a subject term and sorted by newest message. A session requested through the service is selected
 * at once if it is already listed. Otherwise its jabber id is held in NextSelectedChatSessionId
 * until that session is added, and then it is selected. Changes from the filter view model flow
 * into ChatFilter, which starts a server message search. Every subscription is made in the
 * constructor and released in Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Chat;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Models.Chat;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.Filter;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.ViewModels.Widgets.Chat.Controls;
using CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs;
using CYTEREN.Utils;
using CYTEREN.Utils.Various;

namespace CYTEREN.UI.ViewModels.Widgets.Chat;

public class ChatViewModel : WidgetViewModel, IContentFilter<ChatFilterViewModel>
{
    /// <summary>
    /// Static description the workspace uses to host this widget: a mandatory chat attachable with
    /// a 24 by 24 default and minimum size.
    /// </summary>
    public static AttachableInfo AttachableInfo { get; } = new AttachableInfo
    {
        Title = LocalizationResource.CommonChat,
        IconUri = ImageManager.GetIconUri(imageName: "chat.svg"),
        WorkspaceFrameContentType = WorkspaceFrameContentType.Chat,
        AttachableGroup = AttachableGroup.Chat,
        AttachableType = AttachableType.Mandatory,
        WorkspaceFrameContentFilterType = typeof(ChatWorkspaceFrameContentFilter),
        WorkspaceFrameContentInfoType = null,
        DefaultHeight = 24,
        DefaultWidth = 24,
        MinimalHeight = 24,
        MinimalWidth = 24
    };

    private readonly IChatService _chatService;
    private readonly IPhoneService _phoneService;
    private readonly INotificationService _notificationService;
    private readonly IDialogService _dialogService;
    private readonly IUciConnectionService _uciConnectionService;
    private readonly IWorkspaceService _workspaceService;

    /// <summary>
    /// Guards Dispose so that subscriptions and commands are released only once.
    /// </summary>
    private bool _disposed;
    /// <summary>
    /// Not readonly because it is replaced each time a new FilterViewModel is assigned.
    /// </summary>
    private IDisposable _filterSubscribe;
    private readonly IDisposable _filterViewModelSubscribe;
    private readonly IDisposable _executeChatMessageFilterSubscribe;
    private readonly IDisposable _selectedChatSessionChangedSubscribe;
    private readonly IDisposable _selectedChatSessionViewModelSubscribe;
    private readonly IDisposable _chatSessionViewModelsSubscribe;
    private readonly IDisposable _chatSearchResultsSubscribe;
    private readonly IDisposable _openSendAttachmentDialogSendAttachmentsSubscribe;

    private readonly ReadOnlyObservableCollection<ChatSessionViewModel> _chatSessionViewModels;
    private readonly ReadOnlyObservableCollection<ChatSearchResultViewModel> _chatSearchResults;

    /// <summary>
    /// Set only from the filter view model's FilterChanged stream; null values are skipped before a
    /// search runs.
    /// </summary>
    [Reactive]
    private ChatFilter ChatFilter { get; set; }

    /// <summary>
    /// Jabber id of a requested session that was not yet listed; OnChatSessionAdded selects the
    /// matching session when it arrives and then clears this.
    /// </summary>
    [Reactive]
    private string NextSelectedChatSessionId { get; set; }

    public ReadOnlyObservableCollection<ChatSessionViewModel> ChatSessionViewModels => _chatSessionViewModels;
    public ReadOnlyObservableCollection<ChatSearchResultViewModel> ChatSearchResults => _chatSearchResults;

    [Reactive]
    public ChatFilterViewModel FilterViewModel { get; set; }

    [Reactive]
    public ChatSessionViewModel SelectedChatSessionViewModel { get; set; }

    [Reactive]
    public string ChatMessageToSend { get; set; }

    [Reactive]
    public bool IsInputFocused { get; set; }

    [Reactive]
    public string FilterChatSessionsTerm { get; set; }

    [Reactive]
    public bool IsSearching { get; set; }

    #region Explicit
    /// <summary>
    /// The setter casts, so assigning a ContentFilterViewModel that is not a ChatFilterViewModel
    /// throws InvalidCastException.
    /// </summary>
    ContentFilterViewModel IContentFilter.FilterViewModel
    {
        get => FilterViewModel;
        set => FilterViewModel = (ChatFilterViewModel)value;
    }
    #endregion

    public ReactiveCommand<Unit, Unit> CommandOpenAddChatSessionDialog { get; }

    public ReactiveCommand<Unit, Unit> CommandPlaceCall { get; }

    public ReactiveCommand<Unit, Unit> CommandSendEmail { get; }

    public ReactiveCommand<Unit, Unit> CommandHideChatSession { get; }

    public ReactiveCommand<Unit, IEnumerable<string>> CommandOpenSendAttachmentsDialog { get; }

    public ReactiveCommand<object, Unit> CommandSendAttachments { get; }

    public ReactiveCommand<Unit, Unit> CommandSendMessage { get; }

    public ReactiveCommand<Unit, Unit> CommandLoadChatSearchResults { get; }

    public ReactiveCommand<Unit, Unit> CommandLoadChatMessages { get; }

    /// <summary>
    /// Each service left null is resolved from the Splat locator. A supplied scheduler replaces
    /// both the task pool and main thread schedulers in every pipeline below.
    /// </summary>
    public ChatViewModel(IChatService chatService = null, IPhoneService phoneService = null, INotificationService notificationService = null, IDialogService dialogService = null, IUciConnectionService uciConnectionService = null, IWorkspaceService workspaceService = null, IScheduler scheduler = null)
    {
        _chatService = chatService ?? Locator.Current.GetService<IChatService>();
        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();
        _notificationService = notificationService ?? Locator.Current.GetService<INotificationService>();
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>();
        _uciConnectionService = uciConnectionService ?? Locator.Current.GetService<IUciConnectionService>();
        _workspaceService = workspaceService ?? Locator.Current.GetService<IWorkspaceService>();

        // Emits the current term and each change, lowercased, and turns it into a predicate; each
        // new predicate re-runs the session Filter below.
        var chatSessionFilterObservable = this.WhenValueChanged(x => x.FilterChatSessionsTerm)
            .Select(term =>
            {
                return term?.ToLower();
            })
            .Select(FilterChatSessions);

        var isPeerToPeerChatSessionObservable = this.WhenAnyValue(x => x.SelectedChatSessionViewModel)
            .Select(x => x != null && x.IsPeerToPeerChatSession);

        // Null user states are dropped, so the previous presence value stays in effect;
        // CombineLatest in the attachment command emits nothing until this has produced a value.
        var isPeerLoggedOnObservable = this.WhenAnyValue(x => x.SelectedChatSessionViewModel.EntityStatus.UciUserStateProxy)
            .WhereNotNull()
            .Select(uciUserState => uciUserState.ChatPresence != XmppPresenceState.Unavailable);

        // Permissions are read once here, so a later change in granted permissions does not update
        // the commands' executability.
        var hasInstantMessagingPermissionObservable = Observable.Return(HasInstantMessagingPermission());
        var hasInstantMessagingSendFilePermissionObservable = Observable.Return(HasInstantMessagingSendFilePermission());

        var canSendMessageObservable = this.WhenAnyValue(x => x.SelectedChatSessionViewModel, x => x.ChatMessageToSend, (chatSessionViewModel, message) =>
        {
            return chatSessionViewModel != null && !string.IsNullOrEmpty(message);
        });

        var hasCurrentChatMailAddressObservable = this.WhenAnyValue(x => x.SelectedChatSessionViewModel)
            .Select(x =>
            {
                return !string.IsNullOrEmpty(x?.EntityStatus?.Email);
            });

        // The FilterFactoryObservable does not work when it depends on other filters.
        // To work around that, filters observe destination viewmodel instead.
        _filterViewModelSubscribe = this.WhenAnyValue(x => x.FilterViewModel)
            .WhereNotNull()
            .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
            .Subscribe(x =>
            {
                // Drops the subscription to the previous filter view model so only the current one
                // writes ChatFilter.
                _filterSubscribe?.Dispose();
                // ChatFilter is set on the main thread scheduler, which is also where the search
                // subscription below runs.
                _filterSubscribe = x.FilterChanged.ObserveOn(scheduler ?? RxApp.MainThreadScheduler).Subscribe(chatFilter =>
                {
                    ChatFilter = chatFilter;
                });
            });

        // Each non-null filter change starts a search, or clears IsSearching when the term is
        // empty.
        _executeChatMessageFilterSubscribe = this.WhenAnyValue(x => x.ChatFilter)
            .WhereNotNull()
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(ExecuteChatMessageFilter);

        // Runs on the task pool for every non-null selection, including selections made by the
        // user in the list.
        _selectedChatSessionChangedSubscribe = this.WhenAnyValue(x => x.SelectedChatSessionViewModel)
            .WhereNotNull()
            .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
            .Subscribe(OnSelectedChatSessionChanged);

        // Throttling keeps only the last jabber id of a burst within 100 ms. An unknown id yields
        // null, which WhereNotNull drops, and the id is kept for later selection. The Do handler
        // still runs when the session is already selected, because setting the same instance
        // raises no change and the subscription above would not fire.
        _selectedChatSessionViewModelSubscribe = _chatService?.LastRequestedChatSessionChanged
            .Throttle(TimeSpan.FromMilliseconds(100))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Select(FindOrOpenChatSessionViewModel)
            .WhereNotNull()
            .Do(OnSelectedChatSessionChanged)
            .Subscribe(chatSessionViewModel =>
            {
                SelectedChatSessionViewModel = chatSessionViewModel;
            });

        // Both session kinds are keyed by PeerJabberId and wrapped in view models. The cache holds
        // only visible, term-matching sessions. The second AutoRefresh re-sorts the list when a
        // session's last message changes, newest first. If the chat service is null, the whole
        // chain is skipped and the bound list stays null.
        _chatSessionViewModelsSubscribe = _chatService?.ConnectPeer2PeerChatSessions()
            .AddKey(chatSession => chatSession.PeerJabberId)
            .Transform(chatSession => new ChatSessionViewModel(chatSession))
            .Merge(
                _chatService.ConnectMultiUserChatSessions()
                .AddKey(chatSession => chatSession.PeerJabberId)
                .Transform(multiUserChatSession => new ChatSessionViewModel(multiUserChatSession))
                .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
            )
            .OnItemAdded(OnChatSessionAdded)
            .AutoRefresh(x => x.IsHidden) // will reapply filters when other filters change
            .Filter(chatSessionFilterObservable)
            .AsObservableCache()
            .Connect()
            .AutoRefresh(x => x.LastChatMessage)
            .Sort(SortExpressionComparer<ChatSessionViewModel>.Descending(x => x.LastChatMessage?.Timestamp))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _chatSessionViewModels)
            .Subscribe();

        // Search results are sorted oldest first by timestamp; DisposeMany disposes result view
        // models when they leave the list.
        _chatSearchResultsSubscribe = _chatService?.ConnectSearchResults()
            .Transform(chatCollection => new ChatSearchResultViewModel(chatCollection))
            .Sort(SortExpressionComparer<ChatSearchResultViewModel>.Ascending(x => x.Timestamp))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _chatSearchResults)
            .DisposeMany()
            .Subscribe();

        CommandOpenAddChatSessionDialog = ReactiveCommand.CreateFromTask(OpenAddChatSessionDialogAsync, hasInstantMessagingPermissionObservable);

        // Calling and hiding are enabled only for peer-to-peer sessions.
        CommandPlaceCall = ReactiveCommand.Create(PlaceCall, isPeerToPeerChatSessionObservable);

        CommandSendEmail = ReactiveCommand.Create(SendEmail, hasCurrentChatMailAddressObservable);

        CommandHideChatSession = ReactiveCommand.Create(HideChatSession, isPeerToPeerChatSessionObservable);

        // Enabled only when the selected session is peer-to-peer, the peer's chat presence is not
        // Unavailable and the user may send files.
        CommandOpenSendAttachmentsDialog = ReactiveCommand.CreateFromTask<IEnumerable<string>>(OpenSendAttachmentsDialogAsync, canExecute: Observable.CombineLatest(isPeerToPeerChatSessionObservable, isPeerLoggedOnObservable, hasInstantMessagingSendFilePermissionObservable, IsSendAttachmentAllowed));

        CommandSendAttachments = ReactiveCommand.Create<object>(SendAttachments, hasInstantMessagingSendFilePermissionObservable);

        // Needs a selected session, non-empty text and instant messaging permission.
        CommandSendMessage = ReactiveCommand.CreateFromTask(ExecuteSendMessageAsync, Observable.CombineLatest(canSendMessageObservable, hasInstantMessagingPermissionObservable, IsSendMessageAllowed));

        CommandLoadChatSearchResults = ReactiveCommand.Create(LoadChatSearchResults);

        CommandLoadChatMessages = ReactiveCommand.CreateFromTask(execute: LoadChatMessagesAsync);

        // Feeds the file paths returned by the dialog into CommandSendAttachments as an object,
        // where SendAttachments matches them as IEnumerable<string>.
        _openSendAttachmentDialogSendAttachmentsSubscribe = CommandOpenSendAttachmentsDialog.InvokeCommand<object, Unit>(CommandSendAttachments);
    }

    /// <summary>
    /// Returns the listed view model. Otherwise it records the id for selection on arrival and
    /// returns null.
    /// </summary>
    private ChatSessionViewModel FindOrOpenChatSessionViewModel(string jabberId)
    {
        ChatSessionViewModel chatSessionViewModel = FindChatSessionViewModel(jabberId);

        if (chatSessionViewModel == null)
        {
            SetNextSelectedChatSessionId(jabberId);
        }

        return chatSessionViewModel;
    }

    /// <summary>
    /// Clearing the term makes the filter pass every non-hidden session, so a requested session
    /// with a non-matching subject is not kept out of the list.
    /// </summary>
    private void SetNextSelectedChatSessionId(string jabberId)
    {
        FilterChatSessionsTerm = string.Empty;
        NextSelectedChatSessionId = jabberId;
    }

    /// <summary>
    /// Used by the public send path; when no view model matches, it opens a peer-to-peer session
    /// through the service instead of waiting for the list.
    /// </summary>
    private async Task<BaseChatSession> FindOrOpenChatSession(string jabberId)
    {
        ChatSessionViewModel chatSessionViewModel = FindChatSessionViewModel(jabberId);

        if (chatSessionViewModel == null)
        {
            return await _chatService.OpenPeer2PeerChatSessionAsync(jabberId, true);
        }
        else
        {
            return chatSessionViewModel.ChatSession;
        }
    }

    /// <summary>
    /// Linear search of the bound list; returns null when nothing matches or the list was never
    /// bound.
    /// </summary>
    private ChatSessionViewModel FindChatSessionViewModel(string jabberId)
    {
        return _chatSessionViewModels?.FirstOrDefault(x => x.PeerJabberId == jabberId);
    }

    /// <summary>
    /// Entry point for sending to a jabber id from outside the widget; returns false when no
    /// session is obtained or the send reports an error.
    /// </summary>
    public async Task<bool> SendChatMessageAsync(string jabberId, string messageText)
    {
        BaseChatSession chatSession = await FindOrOpenChatSession(jabberId);
        return await SendChatMessageAsync(chatSession, messageText);
    }

    /// <summary>
    /// Called for every session added to the cache, but selects only the one awaited in
    /// NextSelectedChatSessionId.
    /// </summary>
    private void OnChatSessionAdded(ChatSessionViewModel chatSessionViewModel)
    {
        if (!ShouldSelectChatSession(chatSessionViewModel.PeerJabberId))
        {
            return;
        }

        // Cleared before selecting so that a later addition with the same id is not selected
        // again.
        PrepareForNextSelection();

        DispatcherHelper.Invoke(() =>
        {
            return SelectedChatSessionViewModel = chatSessionViewModel;
        });
    }

    private bool ShouldSelectChatSession(string jabberId)
    {
        return NextSelectedChatSessionId != null && NextSelectedChatSessionId.Equals(jabberId);
    }

    private void PrepareForNextSelection()
    {
        NextSelectedChatSessionId = null;
    }

    /// <summary>
    /// Hidden sessions never pass. An empty term or an empty subject passes. Otherwise the subject
    /// must contain the term, which is already lowercased upstream. Example: "Team" becomes "team";
    /// the subject "Sales Team" lowercases to "sales team" and passes, while "HR" fails.
    /// </summary>
    private Func<ChatSessionViewModel, bool> FilterChatSessions(string term)
    {
        var filterFunction = new Func<ChatSessionViewModel, bool>(chatSessionViewModel =>
        {
            if (chatSessionViewModel.IsHidden)
            {
                return false;
            }

            if (string.IsNullOrEmpty(term))
            {
                // no search return all chat sessions
                return true;
            }

            if (string.IsNullOrEmpty(chatSessionViewModel.Subject))
            {
                // subject is empty, cannot filter on this..
                return true;
            }

            if (chatSessionViewModel.Subject.ToLower().Contains(term))
            {
                // found the search term, return it
                return true;
            }

            return false;
        });

        return filterFunction;
    }

    private void ExecuteChatMessageFilter(ChatFilter chatFilter)
    {
        // A false IsSearching also stops LoadChatSearchResults from paging further.
        if (string.IsNullOrEmpty(chatFilter.SearchTerm))
        {
            IsSearching = false;
        }
        else
        {
            IsSearching = true;

            switch (chatFilter.ChatSearchMode)
            {
                // Use currently selected chat session if the filter mode is set to search in current chat session only.
                case ChatSearchMode.Me:
                {
                    // In this mode, with no selection, IsSearching is still true but no search is
                    // issued.
                    if (SelectedChatSessionViewModel == null)
                    {
                        break;
                    }

                    _chatService?.SearchMessages(chatSession: SelectedChatSessionViewModel.ChatSession, searchFor: chatFilter.SearchTerm, maxHitsPerPage: 25);
                    break;
                }
                    
                // Search on server chat side, if we need to search over all chat sessions.
                default:
                {
                    // A null chat session asks the service to search across all sessions; the page
                    // size matches the one used by LoadChatSearchResults.
                    _chatService?.SearchMessages(chatSession: null, searchFor: chatFilter.SearchTerm, maxHitsPerPage: 25);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Reached from the selection subscription on the task pool and from the Do handler on the main
    /// thread. The input is cleared through the dispatcher, and the chat workspace is brought to
    /// front.
    /// </summary>
    private void OnSelectedChatSessionChanged(ChatSessionViewModel chatSessionViewModel)
    {
        chatSessionViewModel.ChatSession.SetAllMessagesSeen();
        _notificationService.ClearChatNotifications(chatSessionViewModel.PeerJabberId);

        _workspaceService.SetSelectedWorkspace(DefaultWorkspace.Chat);

        DispatcherHelper.Invoke(() =>
        {
            return ChatMessageToSend = string.Empty;
        });

        IsInputFocused = true;
    }

    private async Task OpenAddChatSessionDialogAsync()
    {
        // Checks the permission again even though the command's canExecute already used it.
        if (!HasInstantMessagingPermission())
        {
            return;
        }

        AddChatSessionViewModel dialogViewModel = new AddChatSessionViewModel();
        await _dialogService.OpenDialogAsync(dialogViewModel);
    }

    /// <summary>
    /// Records the call as started from chat, then dials the peer's primary phone number.
    /// </summary>
    private void PlaceCall()
    {
        TrackingUtils.TrackEvent(TrackedEvent.PlaceCallOnDemand, "Source", "Chat");

        _phoneService.PlaceCallWithPhone(
            phoneNumber: SelectedChatSessionViewModel.EntityStatus.PrimaryPhoneNumber,
            callerName: string.Empty,
            phoneNumberSource: PhoneNumberSource.ChatMail,
            role: String.Empty);
    }

    private void SendEmail()
    {
        // Opens an email to the peer with empty subject and body; the command is enabled only when
        // that address is non-empty.
        ProcessUtils.OpenEmail(SelectedChatSessionViewModel.EntityStatus.Email, string.Empty, string.Empty);
    }

    private void HideChatSession()
    {
        // Because the session list auto-refreshes on IsHidden, the filter removes the hidden
        // session from the list.
        SelectedChatSessionViewModel.ChatSession.HideChatSession();

        // Unselect explicit, even if it sets implicit in filter target method somehow..
        SelectedChatSessionViewModel = null;
    }

    private async Task<IEnumerable<string>> OpenSendAttachmentsDialogAsync()
    {
        // The returned paths flow through the InvokeCommand link into CommandSendAttachments.
        return await _dialogService.GetFilePathsDialog(Environment.GetFolderPath(Environment.SpecialFolder.MyComputer), string.Empty, -1);
    }

    /// <summary>
    /// Accepts either a sequence of file paths or a bitmap; other objects are ignored. The full
    /// check is repeated here because this command's canExecute checks only the send-file
    /// permission.
    /// </summary>
    private void SendAttachments(object copiedObjects)
    {
        if (!IsSendAttachmentAllowed())
        {
            return;
        }

        switch (copiedObjects)
        {
            case IEnumerable<string> copiedFilePaths:
                SendCopiedFiles(copiedFilePaths);
                break;

            case BitmapSource copiedImage:
                SendCopiedImage(copiedImage);
                break;
        }
    }

    private void SendCopiedFiles(IEnumerable<string> copiedFilePaths)
    {
        // Each path is sent as its own file; nothing is sent when no session is selected.
        foreach (string filePath in copiedFilePaths)
        {
            SelectedChatSessionViewModel?.SendFile(filePath);
        }
    }

    private void SendCopiedImage(BitmapSource copiedImage)
    {
        // A GUID-based name keeps each pasted image in its own file; the configured sent-files
        // folder is used when set, otherwise the temp path.
        string fileName = $"Image_{CommonUtils.GetBase64EncodedGuid()}.png";
        string directory = string.IsNullOrEmpty(SettingsManager.Settings.SentFilesFolder) ? Path.GetTempPath() : SettingsManager.Settings.SentFilesFolder;
        string filePath = Path.Combine(directory, fileName);

        // Stops without sending when the folder or the PNG file cannot be created.
        if (!CommonUtils.TryCreateDirectoryIfNotExists(directory))
        {
            return;
        }

        if (!CommonUtils.TryCreateFileFromImage(filePath, copiedImage))
        {
            return;
        }

        SelectedChatSessionViewModel?.SendFile(filePath);
    }

    private async Task ExecuteSendMessageAsync()
    {
        // On a failed send the text stays in the input so it can be sent again.
        if (!await SendChatMessageAsync(SelectedChatSessionViewModel.ChatSession, ChatMessageToSend))
        {
            return;
        }

        ChatMessageToSend = string.Empty;
    }

    private async Task<bool> SendChatMessageAsync(BaseChatSession chatSession, string messageText)
    {
        if (chatSession == null)
        {
            return false;
        }

        // Only the NoErrorInMessageSent code counts as success; an empty resource is passed.
        bool result = await chatSession.SendChatMessageAsync(message: messageText, resource: string.Empty) == ChatErrorCode.NoErrorInMessageSent;

        if (result)
        {
            // After a successful send, messages are marked seen and the peer's notifications are
            // cleared, as when a session is selected.
            chatSession.SetAllMessagesSeen();

            _notificationService.ClearChatNotifications(chatSession.PeerJabberId);
        }

        return result;
    }

    private void LoadChatSearchResults()
    {
        if (!IsSearching)
        {
            // Stop loading!
            return;
        }

#pragma warning disable CS4014
        // Loads the next page of 25 hits without awaiting it, hence the suppressed warning.
        _chatService.LoadMoreSearchResults(maxHitsPerPage: 25);
#pragma warning restore CS4014
    }

    private async Task LoadChatMessagesAsync()
    {
        if (SelectedChatSessionViewModel == null)
        {
            return;
        }

        // Each call pulls up to 10 older messages from history.
        await SelectedChatSessionViewModel.ChatSession.LoadMoreMessagesFromHistoryAsync(maxMessages: 10);
    }

    /// <summary>
    /// Checks if all parameters for sending files is met
    /// </summary>
    private bool IsSendAttachmentAllowed()
    {
        // 1) Is session available
        if (SelectedChatSessionViewModel == null)
        {
            return false;
        }

        // 2) Is session status available
        if (SelectedChatSessionViewModel.EntityStatus?.UciUserStateProxy == null)
        {
            return false;
        }

        // The proxy is known to be non-null here because of the check above.
        bool isPeerChatSession = SelectedChatSessionViewModel.IsPeerToPeerChatSession;
        bool isPeerLoggedOn = SelectedChatSessionViewModel.EntityStatus?.UciUserStateProxy.ChatPresence != XmppPresenceState.Unavailable;
        bool isOwnUserAllowedSendFiles = HasInstantMessagingSendFilePermission();

        return IsSendAttachmentAllowed(isPeerChatSession: isPeerChatSession, isPeerLoggedOn: isPeerLoggedOn, isOwnUserAllowedSendFiles: isOwnUserAllowedSendFiles);
    }

    /// <summary>
    /// Pure combination used both by CombineLatest in the attachment command and by the instance
    /// check above.
    /// </summary>
    private bool IsSendAttachmentAllowed(bool isPeerChatSession, bool isPeerLoggedOn, bool isOwnUserAllowedSendFiles)
    {
        return isPeerChatSession && isPeerLoggedOn && isOwnUserAllowedSendFiles;
    }

    /// <summary>
    /// Combiner for the send-message command's CombineLatest.
    /// </summary>
    private bool IsSendMessageAllowed(bool canSendMessage, bool hasInstantMessagingPermission)
    {
        return (canSendMessage && hasInstantMessagingPermission);
    }

    private bool HasInstantMessagingPermission()
    {
        return _uciConnectionService.IsPermissionGranted("instant_messaging");
    }

    private bool HasInstantMessagingSendFilePermission()
    {
        return _uciConnectionService.IsPermissionGranted("instant_messaging_send_file");
    }

    /// <summary>
    /// Subscriptions are released before the commands they feed. The base Dispose is called on
    /// every call, even after this instance is already disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _filterSubscribe?.Dispose();
                _filterViewModelSubscribe?.Dispose();
                _executeChatMessageFilterSubscribe?.Dispose();
                _selectedChatSessionChangedSubscribe?.Dispose();
                _selectedChatSessionViewModelSubscribe?.Dispose();
                _chatSessionViewModelsSubscribe?.Dispose();
                _chatSearchResultsSubscribe?.Dispose();
                _openSendAttachmentDialogSendAttachmentsSubscribe?.Dispose();

                CommandOpenAddChatSessionDialog?.Dispose();
                CommandPlaceCall?.Dispose();
                CommandSendEmail?.Dispose();
                CommandHideChatSession?.Dispose();
                CommandOpenSendAttachmentsDialog?.Dispose();
                CommandSendAttachments?.Dispose();
                CommandSendMessage?.Dispose();
                CommandLoadChatSearchResults?.Dispose();
                CommandLoadChatMessages?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
