/*
 * Drives the dialog that creates, edits or duplicates a conference. The constructor fills the form
 * from a managed conference and feeds address book, Outlook and user search results into
 * SearchResults. It also sets up three validation rules, and SubmitAsyncCommand can run only while
 * all of them pass. Typing in the search box reaches GetSuggestionsAsync, which starts a search
 * and waits until the search service reports that it has finished; chosen results go into
 * SelectedEntities through CommandAddParticipant. On submit, the selected entities become
 * participants, the date, hour and minute become one start time, and the conference is posted as
 * new or as an edit, depending on the dialog type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;
using IO.Swagger.Model;
using CYTEREN.Domain.Models.Conferences;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.UI.ViewModels.Widgets.Conferences.Controls;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using ReactiveUI.Validation.Extensions;
using Splat;

namespace CYTEREN.UI.ViewModels.Widgets.Conferences.Dialogs;

/// <summary>
/// Viewmodel for the dialog that creates or edits a conference.
/// </summary>
public class AddConferenceViewModel : ValidateDialogViewModel, ISuggestionProvider
{
    private readonly ISearchService _searchService;
    private readonly IRestConferencesService _restConferencesService;
    private readonly IDialogService _dialogService;

    /// <summary>
    /// Subscriptions made in the constructor; each is disposed in Dispose so that the service
    /// streams stop calling into this view model.
    /// </summary>
    private readonly IDisposable _searchResultsSubscribe;
    private readonly IDisposable _userStateSubscribe;
    private readonly IDisposable _phoneNumberSubscribe;

    /// <summary>
    /// The handles returned by ValidationRule, kept so that Dispose can remove the rules.
    /// </summary>
    private readonly IDisposable _conferenceNameValidation;
    private readonly IDisposable _conferenceTimePastValidation;
    private readonly IDisposable _conferenceNoModeratorValidation;

    /// <summary>
    /// Pending suggestion waits, one per GetSuggestionsAsync call that has not yet been dropped.
    /// </summary>
    private readonly List<IDisposable> _searchFinishedTasks = new();

    private readonly AddConferenceType _conferenceType;
    private readonly RestManagedConference _restManagedConference;
    private readonly ReadOnlyObservableCollection<ConferenceEntityStatusFieldViewModel> _searchResults;

    /// <summary>
    /// Cancels the wait of the previous GetSuggestionsAsync call when a new one starts. It is
    /// replaced under _lockToken, so two overlapping calls cannot both keep the same source.
    /// </summary>
    private CancellationTokenSource? _cancellationTokenSource;
    private readonly object _lockToken = new();
    private bool _disposed;

    [Reactive]
    public string ConferenceName { get; set; }

    [Reactive]
    public DateTime SelectedDate { get; set; }

    [Reactive]
    public string? SelectedHour { get; set; }

    [Reactive]
    public string? SelectedMinute { get; set; }

    [Reactive]
    public RestOccurence SelectedOccurence { get; set; }

    [Reactive]
    public string? SearchTerm { get; set; }

    [Reactive]
    public ObservableCollection<ConferenceEntityStatusFieldViewModel> SelectedEntities { get; set; }

    public ReadOnlyObservableCollection<ConferenceEntityStatusFieldViewModel> SearchResults => _searchResults;

    [ObservableAsProperty]
    public string? PhoneNumber { get; }

    [ObservableAsProperty]
    public UciUserState? UserState { get; }

    public string WindowTitle
    {
        get
        {
            // A duplicated conference also shows the new-conference title, because only
            // EditConference chooses the edit text.
            if (_conferenceType == AddConferenceType.EditConference)
            {
                return LocalizationResource.ConferenceWindowTitleEditConference;
            }
            else
            {
                return LocalizationResource.ConferenceWindowTitleNewConference;
            }
        }
    }

    public ReactiveCommand<EntityStatusFieldViewModel, Unit> CommandAddParticipant { get; }

    public override ReactiveCommand<Unit, Unit> SubmitAsyncCommand { get; }

    public ReactiveCommand<Unit, Unit> CommandAddManuallyConferenceParticipant { get; }

    internal AddConferenceViewModel(
        RestManagedConference restManagedConference,
        AddConferenceType? addConferenceType = null, ISearchService? searchService = null, IPhoneNumberConverterService? phoneNumberConverterService = null,
        IUciUserStateService? uciUserStateService = null, IRestConferencesService? restConferencesService = null, IDialogService? dialogService = null, IScheduler? scheduler = null)
    {
        // An injected service takes priority, and the Splat locator is the fallback. This lets
        // callers pass their own services while normal use resolves them from the container.
        _searchService = searchService ?? Locator.Current.GetService<ISearchService>()!;
        _restConferencesService = restConferencesService ?? Locator.Current.GetService<IRestConferencesService>()!;
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;

        uciUserStateService ??= Locator.Current.GetService<IUciUserStateService>()!;
        phoneNumberConverterService ??= Locator.Current.GetService<IPhoneNumberConverterService>()!;

        // If no type is given, a null conference means a new one and any other conference means an
        // edit; Duplicate is only used when a caller passes it.
        _conferenceType = addConferenceType ?? (restManagedConference == null ? AddConferenceType.NewConference : AddConferenceType.EditConference);
        // A null conference is replaced by an empty one, so the form fields below and
        // ChangeManagedConference always have an object to read from.
        _restManagedConference = restManagedConference ?? new RestManagedConference();

        ConferenceName = _restManagedConference.Name;
        SelectedDate = _restManagedConference.StartTime.Date;
        // Hour and minute become unpadded strings: a start of 09:05 gives "9" and "5". These are
        // parsed back on validation and on submit.
        SelectedHour = _restManagedConference.StartTime.Hour.ToString();
        SelectedMinute = _restManagedConference.StartTime.Minute.ToString();
        SelectedOccurence = _restManagedConference.Occurrence;
        SelectedEntities = new ObservableCollection<ConferenceEntityStatusFieldViewModel>();

        // Address book and Outlook contacts share one transform, and user results get their own.
        // Both streams are merged and moved to the main thread before binding, because
        // SearchResults is bound to the view. Each DisposeMany disposes an entry's view model once
        // it leaves the list.
        _searchResultsSubscribe = _searchService.ConnectAddressBookResults()
                                      .Merge(_searchService.ConnectOutlookResults())
                                      .Transform(resolvedContact => new ConferenceEntityStatusFieldViewModel(this, resolvedContact))
                                      .Merge(_searchService.ConnectUserResults()
                                                 .Transform(uciUser => new ConferenceEntityStatusFieldViewModel(this, uciUser))
                                                 .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                                                 .DisposeMany())
                                      .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                      .Bind(out _searchResults)
                                      .DisposeMany()
                                      .Subscribe();

        // UserState follows the user's own state; CreateNewConference reads its AccountId when
        // posting.
        _userStateSubscribe = uciUserStateService.OwnUciUserStateChanged
                                  .ToPropertyEx(this, x => x.UserState);

        // PhoneNumber is the search term as the phone number converter cleans it, and it is
        // recomputed on every change of SearchTerm.
        _phoneNumberSubscribe = this.WhenAnyValue(x => x.SearchTerm)
                                    .Select(searchTerm => phoneNumberConverterService?.CleanAndFixDialString(searchTerm, PhoneNumberSource.Unknown))
                                    .ToPropertyEx(this, x => x.PhoneNumber);

        IObservable<(DateTime Date, string Hour, string Minute)> timeChangedObserable =
            this.WhenAnyValue(x => x.SelectedDate, x => x.SelectedHour, x => x.SelectedMinute,
                                 (date, hour, minute) => (date, hour, minute));

        // AutoRefresh re-emits when any entry's IsModerator changes, so the rule reacts to a
        // moderator being toggled and not only to entries being added or removed. An empty list
        // gives false.
        IObservable<bool> isModeratorObservable =
            SelectedEntities.ToObservableChangeSet()
                            .AutoRefresh(x => x.IsModerator)
                            .ToCollection()
                            .Select(_ => SelectedEntities.Any(y => y.IsModerator));

        // Only null or empty fails here; a name made of spaces passes.
        _conferenceNameValidation = this.ValidationRule(viewModel => viewModel.ConferenceName,
                                                       conferenceName => !string.IsNullOrEmpty(conferenceName),
                                                       LocalizationResource.ConferenceNameErrorMessage);

        _conferenceTimePastValidation = this.ValidationRule(vm => vm.SelectedDate,
                                                     timeChangedObserable,
                                                    dateTime =>
                                                     {
                                                         // An hour or minute that is not a number counts as
                                                         // 0, as it does in AddHourAndMinuteToSelectedDate.
                                                         if (!int.TryParse(dateTime.Hour, out var hour))
                                                         {
                                                             hour = 0;
                                                         }

                                                         if (!int.TryParse(dateTime.Minute, out var minute))
                                                         {
                                                             minute = 0;
                                                         }

                                                         try
                                                         {
                                                             // Seconds are fixed at 0. So with the clock at
                                                             // 10:05:30, picking 10:05 gives 10:05:00, which is
                                                             // earlier than now and fails.
                                                             return new DateTime(dateTime.Date.Year, dateTime.Date.Month, dateTime.Date.Day, hour, minute, 0) >= DateTime.Now;
                                                         }
                                                         catch (Exception)
                                                         {
                                                             // Values the constructor rejects end up here and
                                                             // mark the time invalid: an hour of "25" or a minute
                                                             // of "60" both throw. On submit, an hour of 25 would
                                                             // instead roll over to 01:00 the next day.
                                                             return false;
                                                         }
                                                     },
                                                    _ => LocalizationResource.ConferencesErrorStartTimePast);

        // The rule fails whenever no selected entry is a moderator, and that includes an empty
        // participant list.
        _conferenceNoModeratorValidation = this.ValidationRule(viewModel => viewModel.SelectedEntities,
                                                               isModeratorObservable,
                                                               isAnyModerator => isAnyModerator,
                                                               _ => LocalizationResource.ConferencesErrorNoModerator);

        CommandAddParticipant = ReactiveCommand.Create<EntityStatusFieldViewModel>(AddParticipant);
        // ValidationContext.Valid keeps submit disabled until the name, time and moderator rules
        // all pass.
        SubmitAsyncCommand = ReactiveCommand.CreateFromTask(SubmitAsync, ValidationContext.Valid);
        CommandAddManuallyConferenceParticipant = ReactiveCommand.CreateFromTask(OpenAddParticipantManuallyDialogAsync);
    }

    public bool IsSearchTermValid(string searchTerm)
    {
        // Any search term is accepted.
        return true;
    }

    public async Task GetSuggestionsAsync(string searchTerm)
    {
        // The search is started before the previous wait is cancelled, so SearchFinished may
        // already belong to this search when the new wait subscribes.
        _searchService.Search(searchTerm, true);

        CancellationToken cancellationToken;
        lock (_lockToken)
        {
            // Cancelling ends the earlier call's wait. That call then hits the
            // TaskCanceledException handler below and returns without error.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = new CancellationTokenSource();
            cancellationToken = _cancellationTokenSource.Token;
        }

        try
        {
            // SearchFinished must stay true for 500 ms before the wait completes, and Take(1) ends
            // it at the first such value. The token is taken inside the lock, so it belongs to
            // this call.
            Task<bool> searchFinishedTask = _searchService.SearchFinished.Throttle(TimeSpan.FromMilliseconds(500))
                                                          .Where(x => x)
                                                          .Take(1)
                                                          .ToTask(cancellationToken);

            // Completed waits are dropped before each new one is kept, and the rest are
            // disposed at Dispose.
            _searchFinishedTasks.RemoveAll(task => task is Task { IsCompleted: true });
            _searchFinishedTasks.Add(searchFinishedTask);
            await searchFinishedTask;
        }
        catch (TaskCanceledException)
        {
            // Nothing to do here!
        }
    }

    public void ClearSuggestions()
    {
        // Clearing the term also resets PhoneNumber through the SearchTerm subscription. The empty
        // search is passed to the search service as well.
        SearchTerm = string.Empty;
        _searchService.Search(string.Empty, true);
    }

    protected override async Task<bool> SubmitAsyncEx()
    {
        // The conference is posted before the base submit runs; if posting throws, the base submit
        // is skipped.
        await CreateNewConference();
        return await base.SubmitAsyncEx();
    }

    private void AddParticipant(EntityStatusFieldViewModel entityStatusFieldViewModel)
    {
        // Only conference entries can join the list; other view models are ignored without an
        // error.
        if (entityStatusFieldViewModel is not ConferenceEntityStatusFieldViewModel conferenceEntity)
        {
            return;
        }

        // The entity is appended with no check for an entry already in the list.
        SelectedEntities.Add(conferenceEntity);
    }

    private async Task OpenAddParticipantManuallyDialogAsync()
    {
        // The manual-entry dialog receives this view model, and the method returns only after that
        // dialog closes.
        await _dialogService.OpenDialogAsync(new AddParticipantManuallyViewModel(this));
    }

    private async Task CreateNewConference()
    {
        // Defaults are fetched again on every submit, and only their EMailBody is used here.
        var conferenceConfiguration = await _restConferencesService.GetConferenceDefaultsAsync();
        var changedManagedConference = _restManagedConference.ChangeManagedConference(ConferenceName, SelectedOccurence, ConvertEntitiesToParticipants(), AddHourAndMinuteToSelectedDate(), conferenceConfiguration.EMailBody);

        // A value that matches no case posts nothing.
        switch (_conferenceType)
        {
            case AddConferenceType.NewConference:
                // The account id comes from the latest user state that OwnUciUserStateChanged
                // delivered.
                await _restConferencesService.CreateConferenceAsync(changedManagedConference, UserState!.AccountId);
                break;
            case AddConferenceType.EditConference:
                await _restConferencesService.EditConferenceAsync(changedManagedConference, UserState!.AccountId);
                break;
            case AddConferenceType.Duplicate:
                // A duplicate is posted as a new conference, without the id of the one it copies.
                changedManagedConference.ConferenceId = null;
                await _restConferencesService.CreateConferenceAsync(changedManagedConference, UserState!.AccountId);
                break;
        }
    }

    /// <summary>
    /// Hour and minute are added to the midnight of SelectedDate: "9" and "5" give 09:05 on that
    /// day. A missing or non-numeric value counts as 0, as in validation.
    /// </summary>
    private DateTime AddHourAndMinuteToSelectedDate()
    {
        int.TryParse(SelectedHour, out var hour);
        int.TryParse(SelectedMinute, out var minute);
        return SelectedDate + new TimeSpan(hour, minute, 0);
    }

    private List<ManagedConferenceParticipant> ConvertEntitiesToParticipants()
    {
        // The seven constructor arguments are null, and the object initializer sets the fields
        // that are used.
        List<ManagedConferenceParticipant> conferenceParticipants = SelectedEntities.Select(participant => new ManagedConferenceParticipant(null, null, null, null, null, null, null)
        {
            CallOnStart = participant.CallOnStart,
            DisplayName = participant.Name,
            EMailAddress = participant.EntityStatusViewModel?.Email ?? participant.Email,
            PhoneNumber = participant.EntityStatusViewModel?.PrimaryPhoneNumber ?? participant.Number,
            IsModerator = participant.IsModerator,
            UserId = participant.EntityStatusViewModel?.UciUserStateProxy?.AccountId ?? 0,
            ParticipantId = 0
        }).ToList();

        return conferenceParticipants;
    }

    protected override void Dispose(bool disposing)
    {
        // Because of this guard, a second Dispose call skips the cleanup below but still calls the
        // base class.
        if (!_disposed)
        {
            if (disposing)
            {
                // The pending wait is cancelled before the source is disposed, so an awaiting
                // GetSuggestionsAsync call ends instead of waiting on SearchFinished.
                _cancellationTokenSource?.Cancel();
                _cancellationTokenSource?.Dispose();

                _searchResultsSubscribe?.Dispose();
                _userStateSubscribe?.Dispose();
                _phoneNumberSubscribe?.Dispose();

                _conferenceNameValidation?.Dispose();
                _conferenceTimePastValidation?.Dispose();
                _conferenceNoModeratorValidation?.Dispose();

                // Suggestion waits not yet dropped by a later search are disposed here.
                _searchFinishedTasks?.ForEach(task => task.Dispose());

                CommandAddParticipant?.Dispose();
                SubmitAsyncCommand?.Dispose();
                CommandAddManuallyConferenceParticipant?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
