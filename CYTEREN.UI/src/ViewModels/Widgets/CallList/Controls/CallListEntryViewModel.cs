/*
 * View model for one call-list row. The constructor passes the caller's jabber id and the phone
 * and workspace services to ListEntryViewModel, wraps the entry in a CallListEntryProxy, and works
 * out the call-state image and text once from the result and direction. It also starts an
 * asynchronous user-state lookup, whose result is assigned to `EntityStatus` on the scheduler. Six
 * commands act on the entry: email a memo, create a contact, delete, trigger a web view, edit the
 * comment, and toggle the called-back mark. Dispose releases the commands, the proxy and the
 * entity status, and sets the last two to null.
 */
using System.Threading.Tasks;
using DynamicData;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Utils;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using CYTEREN.UI.ViewModels.Widgets.AddressBook.Dialogs;
using CYTEREN.UI.ViewModels.Widgets.CallList.Dialogs;
using CYTEREN.UI.ViewModels.Widgets.WebViews;
using SolvaRia.Utils.Utils;
using CYTEREN.Utils;
using Splat;
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using LogLevel = NLog.LogLevel;

namespace CYTEREN.UI.ViewModels.Widgets.CallList.Controls
{
    public class CallListEntryViewModel : ListEntryViewModel
    {
        /// <summary>
        /// Used only to log failures caught in UpdateWebView.
        /// </summary>
        private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();

        /// <summary>
        /// Deletion goes through `_callListService`, while the called-back flag goes through
        /// `_uciCallListService`.
        /// </summary>
        private readonly ICallListService _callListService;
        private readonly IUciCallListService _uciCallListService;
        private readonly IWebViewService _webViewService;
        private readonly IUciUserStateService _uciUserStateService;
        private readonly IDialogService _dialogService;

        private bool _disposed;

        /// <summary>
        /// `callListService` is required; every other service falls back to the Splat locator when
        /// it is null.
        /// </summary>
        public CallListEntryViewModel(
            UciCallListEntry uciCallListEntry,
            ICallListService callListService,
            IUciCallListService? uciCallListService = null,
            IWebViewService? webViewService = null,
            IUciUserStateService? uciUserStateService = null,
            IDialogService? dialogService = null,
            IPhoneService? phoneService = null,
            IWorkspaceService? workspaceService = null,
            IScheduler? scheduler = null) : base(uciCallListEntry.CallerJabberId, null, phoneService, null, workspaceService)
        {
            _callListService = callListService;
            _uciCallListService = uciCallListService ?? Locator.Current.GetService<IUciCallListService>()!;
            _webViewService = webViewService ?? Locator.Current.GetService<IWebViewService>()!;
            _uciUserStateService = uciUserStateService ?? Locator.Current.GetService<IUciUserStateService>()!;
            _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;

            CallListEntryProxy = new CallListEntryProxy(uciCallListEntry);
            CallStateImage = CallListUtils.GetCallStateImage(uciCallListEntry.CallResult, uciCallListEntry.Inbound);
            CallStateText = CallListUtils.GetCallStateText(uciCallListEntry.CallResult, uciCallListEntry.Inbound);

            // The lookup is started but not awaited in the constructor, so `EntityStatus` stays
            // null until the callback runs on the scheduler, and bindings must allow for that.
            this.CreateEntityStatusAsync(uciCallListEntry).Await(entityStatus =>
            {
                EntityStatus = entityStatus;
            }, scheduler ?? RxApp.MainThreadScheduler);

            SendCallMemoAsEmailCommand = ReactiveCommand.Create(SendCallMemoAsEmail);
            CommandOpenCreateContactDialog = ReactiveCommand.CreateFromTask(OpenCreateContactDialogAsync);
            DeleteCallEntryCommand = ReactiveCommand.CreateFromTask(DeleteCallEntryAsync);
            UpdateWebViewCommand = ReactiveCommand.Create<WebView>(UpdateWebView);
            EditCommentCommand = ReactiveCommand.Create(EditComment);
            ToggleCalledBackCommand = ReactiveCommand.Create(ToggleCalledBack);
        }

        /// <summary>
        /// Supplies the base class with the number taken from the proxy.
        /// </summary>
        protected override string PhoneNumber => CallListEntryProxy.PhoneNumber;
        [Reactive] public EntityStatusViewModel EntityStatus { get; set; }

        public CallListEntryProxy CallListEntryProxy { get; private set; }
        public System.Windows.Media.ImageSource CallStateImage { get; }
        public string CallStateText { get; }

        public ReactiveCommand<Unit, Unit> SendCallMemoAsEmailCommand { get; }
        public ReactiveCommand<Unit, Unit> CommandOpenCreateContactDialog { get; }
        public ReactiveCommand<Unit, Unit> DeleteCallEntryCommand { get; }
        public ReactiveCommand<WebView, Unit> UpdateWebViewCommand { get; }
        public ReactiveCommand<Unit, Unit> EditCommentCommand { get; }
        public ReactiveCommand<Unit, Unit> ToggleCalledBackCommand { get; }

        /// <summary>
        /// An empty account id, or "0", produces an AddressBook status without any lookup. Any
        /// other id is parsed as an integer and the user state service is queried. A null state
        /// gives a User status with no user attached; otherwise a UciUser is built from the entry's
        /// data together with that state.
        /// </summary>
        private async Task<EntityStatusViewModel> CreateEntityStatusAsync(UciCallListEntry uciCallListEntry)
        {
            string uciId = uciCallListEntry.CallerAccountId;

            if (string.IsNullOrEmpty(uciId) || uciId.Equals("0"))
            {
                return new EntityStatusViewModel(EntityStatusGroup.AddressBook);
            }

            UciUserState? uciUserState = await _uciUserStateService.GetUciUserStateAsync(int.Parse(uciId), true);
            return uciUserState == null
                ? new EntityStatusViewModel(EntityStatusGroup.User)
                : new EntityStatusViewModel(new UciUser(new UciUserData(uciCallListEntry), uciUserState), EntityStatusGroup.User);
        }

        /// <summary>
        /// Picks one of four subject templates by direction and by whether a distinct name exists.
        /// If the name is empty or equals the number (for example both "0301234"), the short
        /// template receives the number and the timestamp; otherwise the long template receives the
        /// name, the number and the timestamp. Any direction other than Outbound uses the inbound
        /// templates. The "f" format gives the full date with a short time in the current culture.
        /// </summary>
        private void SendCallMemoAsEmail()
        {
            string name = CallListEntryProxy.Name;
            string pNumber = CallListEntryProxy.PhoneNumber;
            bool containsName = !string.IsNullOrEmpty(name) && name != pNumber;

            string timeStamp = CallListEntryProxy.Timestamp.ToString("f");

            string emailSubjectTemplate = CallListEntryProxy.CallDirection == UciCallDirection.Outbound
                ? containsName ? LocalizationResource.CallMemoEmailSubjectLongOutbound : LocalizationResource.CallMemoEmailSubjectOutbound
                : containsName ? LocalizationResource.CallMemoEmailSubjectLongInbound : LocalizationResource.CallMemoEmailSubjectInbound;

            string emailSubject = containsName
                ? string.Format(emailSubjectTemplate, name, pNumber, timeStamp)
                : string.Format(emailSubjectTemplate, pNumber, timeStamp);

            ProcessUtils.OpenEmail(string.Empty, emailSubject, emailSubject);
        }

        /// <summary>
        /// Opens the address-book card prefilled with the entry's name and number.
        /// </summary>
        private async Task OpenCreateContactDialogAsync()
        {
            await AddressBookEditCardViewModel.Instance(CallListEntryProxy.Name, CallListEntryProxy.PhoneNumber, true);
        }

        /// <summary>
        /// Deletes by the entry's id; the row disappears only if the list source reacts to the
        /// service.
        /// </summary>
        private async Task DeleteCallEntryAsync()
        {
            await _callListService.DeleteEntryAsync(CallListEntryProxy.Id);
        }

        /// <summary>
        /// Entries without a web view id are ignored. If an open WebViewUrlViewModel widget has the
        /// same id, that widget is asked to respond. If none is open and the argument is a
        /// WebViewUrl, the web view service responds instead. If neither applies, nothing happens.
        /// SingleOrDefault throws when several widgets share the id; that exception is caught and
        /// logged.
        /// </summary>
        private void UpdateWebView(WebView webView)
        {
            string webViewId = webView.Id;

            if (string.IsNullOrEmpty(webViewId))
            {
                return;
            }

            try
            {
                WebViewUrlViewModel? webViewUrlViewModel = WorkspaceService.SearchWidgets<WebViewUrlViewModel>().SingleOrDefault(webViewUrlViewModel => webViewUrlViewModel.WebViewUrl.Id.Equals(webViewId));

                if (webViewUrlViewModel == null && webView is WebViewUrl newWebView)
                {
                    _webViewService.TriggerCallResponse(newWebView, CallListEntryProxy.PhoneNumber, false);
                }
                else
                {
                    webViewUrlViewModel?.TriggerCallResponse(CallListEntryProxy.PhoneNumber);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Opens the comment editor with the entry's id and its current comment; the dialog result
        /// is not examined here.
        /// </summary>
        private void EditComment()
        {
            _dialogService.OpenDialog(new EditCallListEntryCommentViewModel(CallListEntryProxy.Id, CallListEntryProxy.Comment));
        }

        /// <summary>
        /// Only unmarking asks for confirmation; any answer other than the primary (Yes) button
        /// leaves the flag unchanged. Marking proceeds at once. The negated current value is sent
        /// to the service.
        /// </summary>
        private void ToggleCalledBack()
        {
            if (CallListEntryProxy.CalledBack)
            {
                DialogResult dialogResult = _dialogService.OpenDialog(new MessageViewModel(
                    LocalizationResource.CallListEntryUnmarkMessage,
                    string.Empty,
                    LocalizationResource.CommonYes,
                    LocalizationResource.CommonNo));

                if (dialogResult != DialogResult.Primary)
                {
                    return;
                }
            }

            _uciCallListService.ToggleCalledBackAsync(CallListEntryProxy.Id, !CallListEntryProxy.CalledBack);
        }

        /// <summary>
        /// The `_disposed` guard makes repeat calls skip the cleanup; the base Dispose still runs
        /// each time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    SendCallMemoAsEmailCommand?.Dispose();
                    CommandOpenCreateContactDialog?.Dispose();
                    DeleteCallEntryCommand?.Dispose();
                    UpdateWebViewCommand?.Dispose();
                    EditCommentCommand?.Dispose();
                    ToggleCalledBackCommand?.Dispose();
                    CallListEntryProxy?.Dispose();
                    EntityStatus?.Dispose();

                    CallListEntryProxy = null;
                    EntityStatus = null;
                }
                _disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
