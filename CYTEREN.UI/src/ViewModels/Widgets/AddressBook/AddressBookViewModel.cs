/*
 * Drives the address-book widget. It mirrors the address book service's summary stream into a
 * bindable read-only collection and reloads that service whenever the current filter view model
 * emits a new filter. It also offers commands to create, show, edit and delete contacts through
 * dialogs, and to place calls. A filter travels from FilterViewModel.FilterChanged into
 * AddressBookFilter on the main-thread scheduler, then into Reload on the task-pool scheduler.
 * Each contact command yields a bool, and true triggers Reload(null). Dispose tears down every
 * subscription, every command, the service and the filter view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using DynamicData;
using IO.Swagger.Client;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Various.Proxies;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using CYTEREN.UI.ViewModels.Widgets.AddressBook.Dialogs;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.Various;
using CYTEREN.Utils;
using Splat;

namespace CYTEREN.UI.ViewModels.Widgets.AddressBook
{
    /// <summary>
    /// Widget view model that also serves as the content filter host, so the workspace can attach
    /// and replace the filter view model through the IContentFilter interface.
    /// </summary>
    public class AddressBookViewModel : WidgetViewModel, IContentFilter<AddressBookFilterViewModel>
    {
        private readonly IAddressBookService _addressBookService;
        private readonly IUciUserStateService _uciUserStateService;
        private readonly IPhoneService _phoneService;
        private readonly IRestContactsService _restContactsService;
        private readonly IDialogService _dialogService;

        /// <summary>
        /// Guards Dispose so that a second call releases nothing twice.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Not readonly because it is replaced each time FilterViewModel changes, so only the
        /// current filter view model feeds AddressBookFilter.
        /// </summary>
        private IDisposable _filterSubscribe;
        private readonly IDisposable _filterViewModelSubscribe;
        private readonly IDisposable _filterReloadSubscribe;
        /// <summary>
        /// Nullable because the binding chain below uses ?. on the service; with no service the
        /// chain is skipped and this stays null.
        /// </summary>
        private readonly IDisposable? _addressBookEntrySummariesSubscribe;
        private readonly IDisposable _createContactReloadSubscribe;
        private readonly IDisposable _showContactReloadSubscribe;
        private readonly IDisposable _editContactReloadSubscribe;
        private readonly IDisposable _deleteContactReloadSubscribe;

        private readonly ReadOnlyObservableCollection<AddressBookEntrySummary> _addressBookEntrySummaries;

        /// <summary>
        /// Setting this property is what triggers a reload; nothing outside the class writes it.
        /// </summary>
        [Reactive]
        private AddressBookFilter AddressBookFilter { get; set; }

        [Reactive]
        public AddressBookFilterViewModel FilterViewModel { get; set; }

        /// <summary>
        /// The setter casts, so assigning any ContentFilterViewModel that is not an
        /// AddressBookFilterViewModel throws InvalidCastException.
        /// </summary>
        ContentFilterViewModel IContentFilter.FilterViewModel
        {
            get => FilterViewModel;
            set => FilterViewModel = (AddressBookFilterViewModel)value;
        }

        [Reactive]
        public AddressBookEntrySummary SelectedAddressBookEntrySummary { get; set; }

        /// <summary>
        /// Kept in sync with the service's summaries on the main-thread scheduler through the
        /// DynamicData Bind below.
        /// </summary>
        public ReadOnlyObservableCollection<AddressBookEntrySummary> AddressBookEntrySummaries =>
            _addressBookEntrySummaries;

        public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> LoadAddressBookEntriesCommand { get; }

        public ReactiveCommand<string, bool> ShowContactCommand { get; }

        public ReactiveCommand<string, bool> EditContactCommand { get; }

        public ReactiveCommand<string, bool> DeleteContactCommand { get; }

        public ReactiveCommand<System.Reactive.Unit, bool> CreateContactCommand { get; }

        public ReactiveCommand<string, System.Reactive.Unit> PlaceCallCommand { get; }

        private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();

        /// <summary>
        /// Each null argument falls back to the Splat Locator. A non-null scheduler replaces both
        /// the task-pool and the main-thread scheduler in every subscription below.
        /// </summary>
        public AddressBookViewModel(IAddressBookService addressBookService = null,
            IUciUserStateService uciUserStateService = null,
            IPhoneService phoneService = null,
            IRestContactsService restContactsService = null,
            IDialogService dialogService = null,
            IScheduler scheduler = null)
        {
            _addressBookService = addressBookService ?? Locator.Current.GetService<IAddressBookService>();
            _uciUserStateService = uciUserStateService ?? Locator.Current.GetService<IUciUserStateService>();
            _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();
            _restContactsService = restContactsService ?? Locator.Current.GetService<IRestContactsService>();
            _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>();

            _filterViewModelSubscribe = this
                .WhenAnyValue(v => v.FilterViewModel)
                .WhereNotNull()
                .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                .Subscribe(x =>
                {
                    // Drops the previous filter view model's subscription before subscribing to
                    // the new one, so a replaced filter view model can no longer overwrite
                    // AddressBookFilter.
                    _filterSubscribe?.Dispose();

                    _filterSubscribe = x.FilterChanged
                        .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                        .Subscribe(addressBookFilter =>
                        {
                            AddressBookFilter = addressBookFilter;
                        });
                });

            // WhenAnyValue emits the current value on subscribe, so the initial filter, null if
            // none has arrived, reloads the service at once.
            _filterReloadSubscribe = this
                .WhenAnyValue(v => v.AddressBookFilter)
                .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                .Subscribe(Reload);

            // ConnectSummaries yields DynamicData change sets. Bind applies them to the read-only
            // collection, and the returned subscription keeps that binding alive until Dispose.
            _addressBookEntrySummariesSubscribe = _addressBookService
                ?.ConnectSummaries()
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Bind(out _addressBookEntrySummaries)
                .Subscribe();

            // Edit and delete are enabled unless the current tag name contains "users", which is
            // how system-managed user entries are kept read-only. No tag, as in the default filter,
            // and an empty or null tag name count as editable. The selector runs only once
            // AddressBookFilter is non-null, so the commands stay disabled until a filter has arrived.
            var canEdit = this.WhenAnyValue(
                x => x.AddressBookFilter.AddressBookTag,
                (AddressBookTag addressBookTag) =>
                    string.IsNullOrEmpty(addressBookTag?.Name) || !addressBookTag.Name.Contains("users")
            );
            // Unlike Reload, this passes only the null filter and leaves the service's second Load
            // argument at its default.
            LoadAddressBookEntriesCommand = ReactiveCommand.Create(Load);

            CreateContactCommand = ReactiveCommand.CreateFromTask<System.Reactive.Unit, bool>(_ => CreateContactAsync());
            ShowContactCommand = ReactiveCommand.CreateFromTask<string, bool>(ShowContactAsync);
            EditContactCommand = ReactiveCommand.CreateFromTask<string, bool>(EditContactAsync, canEdit);
            DeleteContactCommand = ReactiveCommand.CreateFromTask<string, bool>(DeleteContactAsync, canEdit);
            PlaceCallCommand = ReactiveCommand.Create<string>(PlaceCall);

            // The four reload subscriptions reload with a null filter, not with the current
            // AddressBookFilter, whenever a command reports true.
            _createContactReloadSubscribe = CreateContactCommand.Subscribe(shouldReload =>
            {
                if (shouldReload)
                {
                    Reload(null);
                }
            });

            _showContactReloadSubscribe = ShowContactCommand.Subscribe(shouldReload =>
            {
                if (shouldReload)
                {
                    Reload(null);
                }
            });

            _editContactReloadSubscribe = EditContactCommand.Subscribe(shouldReload =>
            {
                if (shouldReload)
                {
                    Reload(null);
                }
            });

            _deleteContactReloadSubscribe = DeleteContactCommand.Subscribe(shouldReload =>
            {
                if (shouldReload)
                {
                    Reload(null);
                }
            });
        }

        /// <summary>
        /// Shared by the filter subscription, which passes the new filter, and the command
        /// subscriptions, which pass null. It always sets the service's second Load argument to
        /// true.
        /// </summary>
        private void Reload(AddressBookFilter filter)
        {
            _addressBookService.Load(filter, true);
        }

        private void Load()
        {
            _addressBookService.Load(null);
        }

        /// <summary>
        /// Fetches a blank entry from the REST service and opens it in the edit card. It reports
        /// true only when the dialog closes with the Primary result. Any exception, including one
        /// caused by a null FilterViewModel, is logged and yields false.
        /// </summary>
        private async Task<bool> CreateContactAsync()
        {
            bool result = false;
            try
            {
                var addressBookEntryDetails = await _restContactsService.CreateAddressBookEntryConstructAsync();
                var view = new AddressBookEditCardViewModel(
                    null,
                    addressBookEntryDetails,
                    FilterViewModel.AddressBookTags?.ToList(),
                    true);

                var dialogResult = await _dialogService.OpenDialogAsync(view);

                result = dialogResult == DialogResult.Primary;
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
            return result;
        }

        /// <summary>
        /// Opens the read-only card and returns its WasEdited flag, so a reload follows only when
        /// the contact changed inside the card. Failures are logged and yield false.
        /// </summary>
        private async Task<bool> ShowContactAsync(string contactId)
        {
            bool result = false;
            try
            {
                // The using declaration disposes the card when the try block ends, on the early
                // return as well.
                using var addressBookCard = await AddressBookCardViewModel.Instance(
                    contactId,
                    FilterViewModel.AddressBookTags?.ToList());
                if (addressBookCard is null)
                {
                    return false;
                }

                // The card is disposed here, after its user state and edit mark have been read.
                await _dialogService.OpenDialogAsync(addressBookCard, disposeManually: true);

                // Releases the user-state subscription for the shown contact's account, if the
                // card resolved one.
                if (addressBookCard.EntityStatus.UciUserStateProxy?.AccountId is { } accountId)
                {
                    await _uciUserStateService.UnsubscribeUserStatesByAccountIdAsync(
                        new List<int> { accountId });
                }

                result = addressBookCard.WasEdited;
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
            return result;
        }

        /// <summary>
        /// Opens the edit card only for entries marked editable and reports true on a Primary
        /// close. Otherwise it shows a cannot-edit message and reports false. Exceptions are logged
        /// and yield false.
        /// </summary>
        private async Task<bool> EditContactAsync(string contactId)
        {
            bool result = false;
            try
            {
                var addressBookEditCard = await AddressBookEditCardViewModel.Instance(
                    contactId,
                    FilterViewModel.AddressBookTags?.ToList(),
                    false);

                if (addressBookEditCard is null)
                {
                    return false;
                }

                // Editability is read from the fetched entry details, independent of the tag-based
                // canEdit check that enables the command.
                if (addressBookEditCard.AddressBookEntryDetails.Editable)
                {
                    var dialogResult = await _dialogService.OpenDialogAsync(addressBookEditCard);

                    result = dialogResult == DialogResult.Primary;
                }
                else
                {
                    await _dialogService.OpenDialogAsync(new MessageViewModel(
                        LocalizationResource.AddressBookCannotEdit,
                        string.Empty)
                    );
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
            return result;
        }

        /// <summary>
        /// Asks for confirmation, then deletes through the REST service. Unlike the other handlers
        /// it has no try/catch, so an exception from the dialog or the service leaves the command
        /// unhandled here.
        /// </summary>
        private async Task<bool> DeleteContactAsync(string contactId)
        {
            var dialogResult = await _dialogService.OpenDialogAsync(new MessageViewModel(
                LocalizationResource.AddressBookDeleteContactConfirm,
                string.Empty));

            // A dismissed dialog (None) or the secondary button cancels. Any other result goes on
            // to delete.
            if (dialogResult is DialogResult.None or DialogResult.Secondary)
            {
                return false;
            }

            // The service reports failure by returning the ApiException; null means the delete
            // succeeded and the list should reload.
            ApiException apiException = await _restContactsService
                .DeleteContactsAsync(new List<string> { contactId });
            if (apiException is null)
            {
                return true;
            }

            string message;
            int statusCode = apiException.ErrorCode;

            // Codes 401, 402 and 403 get the access-denied message. Any other code, such as 404 or
            // 500, gets the generic failure message.
            if (statusCode is >= 401 and <= 403)
            {
                message = string.Format(LocalizationResource.AddressBookDeleteFailedAccessDenied, "");
            }
            else
            {
                message = string.Format(LocalizationResource.AddressBookDeleteFailed, "");
            }

            await _dialogService.OpenDialogAsync(new MessageViewModel(
                message,
                string.Empty));

            return false;
        }

        /// <summary>
        /// Records the tracking event first, then places the call, tagged as coming from the
        /// address book, with an empty second argument.
        /// </summary>
        private void PlaceCall(string phoneNumber)
        {
            TrackingUtils.TrackEvent(TrackedEvent.PlaceACallFromWorkspace, "Source", "AddressBook");
            _phoneService.PlaceCallWithPhone(phoneNumber, string.Empty, PhoneNumberSource.AddressBook);
        }

        /// <summary>
        /// Disposes the subscriptions before clearing FilterViewModel, so the property change
        /// raised by setting it to null reaches no live handler. The service and the filter view
        /// model are disposed here as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _filterSubscribe?.Dispose();
                    _filterViewModelSubscribe?.Dispose();
                    _filterReloadSubscribe?.Dispose();
                    _addressBookEntrySummariesSubscribe?.Dispose();
                    _createContactReloadSubscribe?.Dispose();
                    _showContactReloadSubscribe?.Dispose();
                    _editContactReloadSubscribe?.Dispose();
                    _deleteContactReloadSubscribe?.Dispose();
                    LoadAddressBookEntriesCommand?.Dispose();
                    CreateContactCommand?.Dispose();
                    ShowContactCommand?.Dispose();
                    EditContactCommand?.Dispose();
                    DeleteContactCommand?.Dispose();
                    PlaceCallCommand?.Dispose();
                    _addressBookService?.Dispose();
                    FilterViewModel?.Dispose();
                    FilterViewModel = null;
                }

                _disposed = true;
            }

            // Called on every Dispose, also after this instance is already marked disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Static descriptor the workspace reads to list and place this widget. The default size is
        /// 4 wide by 6 high, and the minimum size is 4 by 3.
        /// </summary>
        public static AttachableInfo AttachableInfo { get; } = new()
        {
            Title = LocalizationResource.CommonAddressBook,
            IconUri = ImageManager.GetIconUri("contacts.svg"),
            WorkspaceFrameContentType = WorkspaceFrameContentType.AddressBook,
            AttachableGroup = AttachableGroup.Telephony,
            AttachableType = CYTEREN.UI.Controls.AttachableType.FreeFloating,
            WorkspaceFrameContentFilterType = typeof(AddressBookWorkspaceFrameContentFilter),
            WorkspaceFrameContentInfoType = null,
            DefaultHeight = 6,
            DefaultWidth = 4,
            MinimalHeight = 3,
            MinimalWidth = 4
        };
    }
}
