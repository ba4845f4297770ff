/*
 * Lists the conferences managed by the signed-in account, fetched over REST, filtered and sorted
 * by SelectedConferenceType. LoadConferencesAsync reads the summaries, fetches details for each
 * one, attaches the summary to it and replaces the contents of a SourceList. A DynamicData
 * pipeline filters and sorts that list and binds it to FilteredConferences. Loads run on a type
 * change, on a REST-connected event, through the reload command and after the add, duplicate, edit
 * and delete commands. UserState must be set before any load or command, because its AccountId is
 * read with a null-forgiving operator.
 */
using DynamicData;
using DynamicData.Binding;
using IO.Swagger.Model;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Conferences;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.SingleSelect;
using CYTEREN.UI.Models.Synchronization;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.ViewModels.Widgets.Conferences.Controls;
using CYTEREN.UI.ViewModels.Widgets.Conferences.Dialogs;
using CYTEREN.UI.Various;
using CYTEREN.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace CYTEREN.UI.ViewModels.Widgets.Conferences;

public class ConferencesViewModel : WidgetViewModel, IContent, IEventReceiver
{
  #region Private Fields

  private readonly IRestConferencesService _restConferencesService;
  private readonly IEventService _eventService;
  private readonly IDialogService _dialogService;
  private readonly IUciAccountService _uciAccountService;
  private readonly IUciUserStateService _uciUserStateService;
  /// <summary>
  /// Only LoadConferencesAsync edits this list, and each load replaces its whole contents.
  /// </summary>
  private readonly SourceList<RestManagedConference> _managedConferences;
  /// <summary>
  /// Bound by the constructor's pipeline, so it holds only the filtered, sorted items and changes
  /// on the binding scheduler.
  /// </summary>
  private readonly ReadOnlyObservableCollection<RestManagedConference> _filteredConferences;
  /// <summary>
  /// Stops Dispose from releasing subscriptions and commands twice.
  /// </summary>
  private bool _disposed;
  private readonly IDisposable _filteredConferencesSubscribe;
  private readonly IDisposable _userStateSubscribe;
  private readonly IDisposable _loadConferencesSubscribe;
  private readonly IDisposable _addConferenceReloadSubscribe;
  private readonly IDisposable _duplicateConferenceReloadSubscribe;
  private readonly IDisposable _editConferenceReloadSubscribe;
  private readonly IDisposable _deleteConferenceReloadSubscribe;

  #endregion Private Fields

  #region Public Constructors

  /// <summary>
  /// A null dependency is resolved from Splat's Locator. A supplied scheduler replaces both the
  /// task-pool scheduler used for filter changes and the main-thread scheduler used for binding.
  /// </summary>
  public ConferencesViewModel(IRestConferencesService? restConferencesService = null, IUciUserStateService? uciUserStateService = null, IEventService? eventService = null, IDialogService? dialogService = null, IUciAccountService? uciAccountService = null, IScheduler? scheduler = null) : base()
  {
    _restConferencesService = restConferencesService ?? Locator.Current.GetService<IRestConferencesService>();
    _eventService = eventService ?? Locator.Current.GetService<IEventService>();
    _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>();
    _uciAccountService = uciAccountService ?? Locator.Current.GetService<IUciAccountService>();
    // The ??= also writes into the parameter, so the parameter is non-null when the UserState
    // subscription below reads it instead of the field.
    _uciUserStateService = uciUserStateService ??= Locator.Current.GetService<IUciUserStateService>();
    _managedConferences = new SourceList<RestManagedConference>();

    // Registers for the EventTypes listed below so OnEventReceived is called; CleanUpData and
    // Dispose unregister.
    _eventService.Register(this);

    // WhenValueChanged emits the current type on subscription and then on every change, and each
    // emission becomes a new predicate from FilterConferences.
    var selectedConferenceChanged = this.WhenValueChanged(x => x.SelectedConferenceType).ObserveOn(scheduler ?? RxApp.TaskpoolScheduler).Select(FilterConferences);

    // Filter re-evaluates every item when a new predicate arrives. Sort picks a comparer per type:
    // Active shows the earliest StartTime first, while Terminated and any other type show the
    // latest first. ObserveOn comes before Bind so the bound collection changes on the UI
    // scheduler.
    _filteredConferencesSubscribe = _managedConferences.Connect()
                                                       .Filter(selectedConferenceChanged)
                                                       .Sort(this.WhenValueChanged(x => x.SelectedConferenceType).Select(type => (IComparer<RestManagedConference>) (type switch
                                                       {
                                                         ConferenceType.Active => SortExpressionComparer<RestManagedConference>.Ascending(x => x.StartTime!),
                                                         ConferenceType.Terminated => SortExpressionComparer<RestManagedConference>.Descending(x => x.StartTime!),
                                                         _ => SortExpressionComparer<RestManagedConference>.Descending(x => x.StartTime!)
                                                     })))
                                                       .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                                       .Bind(out _filteredConferences)
                                                       .DisposeMany()
                                                       .Subscribe();

    // UserState follows OwnUciUserStateChanged and supplies the AccountId used by every REST call
    // here.
    _userStateSubscribe = uciUserStateService.OwnUciUserStateChanged.ToPropertyEx(this, x => x.UserState);

    // WhenAnyValue emits the current type at subscription, so a load starts during construction,
    // and every later type change re-fetches the whole list.
    _loadConferencesSubscribe = this.WhenAnyValue(x => x.SelectedConferenceType).Subscribe(_ => LoadConferencesAsync().Await());

    ReloadConferencesEntriesCommand = ReactiveCommand.CreateFromTask(LoadConferencesAsync);
    StartConferenceCommand = ReactiveCommand.CreateFromTask<RestManagedConference>(StartConferenceAsync);
    SendEmailToParticipantsCommand = ReactiveCommand.Create<RestManagedConference>(SendEmailToParticipants);
    AddConferenceCommand = ReactiveCommand.CreateFromTask(OpenAddConferenceDialogAsync);
    DuplicateConferenceCommand = ReactiveCommand.CreateFromTask<RestManagedConference>(DuplicateConferenceAsync);
    EditConferenceCommand = ReactiveCommand.CreateFromTask<RestManagedConference>(EditConferenceAsync);
    DeleteConferenceCommand = ReactiveCommand.CreateFromTask<RestManagedConference>(DeleteConferenceAsync);

    //reload
    _addConferenceReloadSubscribe = AddConferenceCommand.InvokeCommand(ReloadConferencesEntriesCommand);
    // Each completed execution of the source command invokes the reload, whatever the dialog
    // result was. InvokeCommand skips the call while the reload command cannot execute, for
    // example while it is still running.
    _duplicateConferenceReloadSubscribe = DuplicateConferenceCommand.InvokeCommand(ReloadConferencesEntriesCommand);
    _editConferenceReloadSubscribe = EditConferenceCommand.InvokeCommand(ReloadConferencesEntriesCommand);
    _deleteConferenceReloadSubscribe = DeleteConferenceCommand.InvokeCommand(ReloadConferencesEntriesCommand);
  }

  #endregion Public Constructors

  #region Public Properties

  /// <summary>
  /// Static metadata describing how the workspace shows this widget, with its default and minimal
  /// sizes.
  /// </summary>
  public static AttachableInfo AttachableInfo { get; } = new()
  {
    Title = LocalizationResource.CommonConferences,
    IconUri = ImageManager.GetIconUri("meeting.svg", false),
    WorkspaceFrameContentType = WorkspaceFrameContentType.Conferences,
    AttachableGroup = AttachableGroup.Conferences,
    AttachableType = AttachableType.Widget,
    WorkspaceFrameContentFilterType = null,
    WorkspaceFrameContentInfoType = null,
    DefaultHeight = 6,
    DefaultWidth = 4,
    MinimalHeight = 4,
    MinimalWidth = 2
  };

  [Reactive]
  public ConferenceType SelectedConferenceType { get; set; }
  public List<EventTypeFilter> EventTypeFilters { get; } = new();
  /// <summary>
  /// The only event type this receiver asks for.
  /// </summary>
  public List<EventType> EventTypes { get; } = new() { EventType.RestConnectionState };
  public ReadOnlyObservableCollection<RestManagedConference> FilteredConferences => _filteredConferences;
  [ObservableAsProperty]
  public UciUserState? UserState { get; }
  public ReactiveCommand<Unit, Unit> ReloadConferencesEntriesCommand { get; }
  public ReactiveCommand<RestManagedConference, Unit> StartConferenceCommand { get; }
  public ReactiveCommand<RestManagedConference, Unit> SendEmailToParticipantsCommand { get; }
  public ReactiveCommand<Unit, Unit> AddConferenceCommand { get; }
  public ReactiveCommand<RestManagedConference, Unit> DuplicateConferenceCommand { get; }
  public ReactiveCommand<RestManagedConference, Unit> EditConferenceCommand { get; }
  public ReactiveCommand<RestManagedConference, Unit> DeleteConferenceCommand { get; }

  #endregion Public Properties

  #region Public Methods

  /// <summary>
  /// Only a RestConnectionState event that reports a connection triggers a reload; disconnects and
  /// other events are ignored.
  /// </summary>
  public async Task OnEventReceived(EventBase eventBase)
  {
    switch (eventBase.EventType)
    {
      case EventType.RestConnectionState when ((RestConnectionStateEvent) eventBase).RestConnected:
        await LoadConferencesAsync();
        break;
    }
  }

  /// <summary>
  /// Only stops event delivery: userChanged is not read, and the loaded conferences stay in the
  /// list.
  /// </summary>
  public void CleanUpData(bool userChanged)
  {
    _eventService.Unregister(this);
  }

  #endregion Public Methods

  #region Protected Methods

  /// <summary>
  /// Subscriptions are released before the commands, so no reload chain fires into a disposed
  /// command. base.Dispose runs on every call, even after the first.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (!_disposed)
    {
      if (disposing)
      {
        _filteredConferencesSubscribe?.Dispose();
        _userStateSubscribe?.Dispose();
        _loadConferencesSubscribe?.Dispose();
        _addConferenceReloadSubscribe?.Dispose();
        _duplicateConferenceReloadSubscribe?.Dispose();
        _editConferenceReloadSubscribe?.Dispose();
        _deleteConferenceReloadSubscribe?.Dispose();

        ReloadConferencesEntriesCommand?.Dispose();
        StartConferenceCommand?.Dispose();
        SendEmailToParticipantsCommand?.Dispose();
        AddConferenceCommand?.Dispose();
        DuplicateConferenceCommand?.Dispose();
        EditConferenceCommand?.Dispose();
        DeleteConferenceCommand?.Dispose();

        _eventService.Unregister(this);
      }

      _disposed = true;
    }

    base.Dispose(disposing);
  }
  #endregion Protected Methods

  #region Private Methods
  private async Task StartConferenceAsync(RestManagedConference restManagedConference)
  {
    // Uses the own account id together with the conference id; reloading afterwards is left to the
    // command chain.
    await _restConferencesService.StartConferenceAsync(UserState!.AccountId, restManagedConference.Id);
  }

  private async Task DeleteConferenceAsync(RestManagedConference restManagedConference)
  {
    await _restConferencesService.DeleteConferenceAsync(UserState!.AccountId, restManagedConference.Id);
  }

  private async Task EditConferenceAsync(RestManagedConference restManagedConference)
  {
    // Edit hands the existing conference instance to the dialog view model, while duplicate passes
    // a copy.
    AddConferenceViewModel addConferenceViewModel = new(restManagedConference!);
    // Participant entries are resolved before the dialog opens, so it opens already filled.
    await AddPreSelectedEntities(addConferenceViewModel, restManagedConference.Participants);

    // The last argument tells apart the add, edit and duplicate paths of the same tracked event.
    TrackingUtils.TrackEvent(TrackedEvent.ConferenceAdd, "openDialog", "edit");

    DialogResult dialogResult = await _dialogService.OpenDialogAsync(addConferenceViewModel);

    // Only a primary result reloads here; any other result leaves the list to the command's own
    // reload.
    if (dialogResult is DialogResult.Primary)
    {
      await LoadConferencesAsync();
    }
  }

  private async Task DuplicateConferenceAsync(RestManagedConference restManagedConference)
  {
    AddConferenceViewModel duplicateAddConferenceViewModel = CreateDuplicateAddConferenceViewModel(restManagedConference);
    await AddPreSelectedEntities(duplicateAddConferenceViewModel, restManagedConference.Participants);

    TrackingUtils.TrackEvent(TrackedEvent.ConferenceAdd, "openDialog", "duplicate");

    DialogResult dialogResult = await _dialogService.OpenDialogAsync(duplicateAddConferenceViewModel);

    if (dialogResult is DialogResult.Primary)
    {
      await LoadConferencesAsync();
    }
  }

  private AddConferenceViewModel CreateDuplicateAddConferenceViewModel(RestManagedConference restManagedConference)
  {
    // The copy constructor builds a separate instance for the Duplicate mode of the dialog.
    return new(new RestManagedConference(restManagedConference), AddConferenceType.Duplicate);
  }

  private void SendEmailToParticipants(RestManagedConference restManagedConference)
  {
    // Concatenates each address followed by ", ", so the result keeps a trailing separator:
    // addresses a and b give "a, b, ". No participants give an empty string, and a null address
    // adds just the separator.
    string recipients = restManagedConference.Participants.Aggregate(string.Empty, (current, participant) => current + participant.EMailAddress + ", ");

    // The conference name becomes the subject, and the body is empty.
    ProcessUtils.OpenEmail(recipients, restManagedConference.Name, string.Empty);
  }

  private async Task OpenAddConferenceDialogAsync()
  {
    // Null means a new conference with no existing data.
    AddConferenceViewModel addConferenceViewModel = new(null);
    // The own account is added first and always as a moderator.
    ConferenceEntityStatusFieldViewModel ownEntityFieldViewModel = await CreateOwnEntityFieldViewModel(addConferenceViewModel);
    addConferenceViewModel.SelectedEntities.Add(ownEntityFieldViewModel);

    TrackingUtils.TrackEvent(TrackedEvent.ConferenceAdd, "openDialog", "add");

    DialogResult dialogResult = await _dialogService.OpenDialogAsync(addConferenceViewModel);

    if (dialogResult is DialogResult.Primary)
    {
      await LoadConferencesAsync();
    }
  }

  private async Task<ConferenceEntityStatusFieldViewModel> CreateOwnEntityFieldViewModel(AddConferenceViewModel addConferenceViewModel)
  {
    // Combines the account search result for the own id with the current UserState.
    UciUser ownUser = new(await _uciAccountService.SearchAccountAsync(UciUserDataSearchType.AccountId, UserState!.AccountId.ToString()), UserState);

    return new ConferenceEntityStatusFieldViewModel(addConferenceViewModel, ownUser) { IsModerator = true };
  }

  /// <summary>
  /// Participants are resolved one at a time, in list order, and added in a single AddRange once
  /// all are done.
  /// </summary>
  private async Task AddPreSelectedEntities(AddConferenceViewModel addConferenceViewModel, List<ManagedConferenceParticipant> participants)
  {
    List<ConferenceEntityStatusFieldViewModel> entityStatusFieldViewModels = new();

    foreach (ManagedConferenceParticipant participant in participants)
    {
      ConferenceEntityStatusFieldViewModel entityStatusFieldViewModel = await CreateConferenceEntity(addConferenceViewModel, participant);
      entityStatusFieldViewModels.Add(entityStatusFieldViewModel);
    }

    addConferenceViewModel.SelectedEntities.AddRange(entityStatusFieldViewModels);
  }

  private async Task<ConferenceEntityStatusFieldViewModel> CreateConferenceEntity(AddConferenceViewModel addConferenceViewModel, ManagedConferenceParticipant participant)
  {
    ConferenceEntityStatusFieldViewModel? conferenceEntity = null;

    // A non-zero UserId is looked up as an internal user. A missing or zero id, or a failed
    // lookup, falls back to a plain entry with phone, name and email, so UserId 0 gives an
    // external entry.
    if (participant.UserId is { } userId && userId != 0)
    {
      conferenceEntity = await CreateUserConferenceEntity(addConferenceViewModel, userId, participant.IsModerator.GetValueOrDefault());
    }

    return conferenceEntity ?? new ConferenceEntityStatusFieldViewModel(addConferenceViewModel)
    {
      Number = participant.PhoneNumber,
      Name = participant.DisplayName,
      IsUser = false,
      Email = participant.EMailAddress
    };
  }

  /// <summary>
  /// Both the account data and the user state must be found. If either is null, the method returns
  /// null, which makes the caller fall back to an external entry.
  /// </summary>
  private async Task<ConferenceEntityStatusFieldViewModel?> CreateUserConferenceEntity(AddConferenceViewModel addConferenceViewModel, int userId, bool isModerator)
  {
    UciUserData? userData = await _uciAccountService.SearchAccountAsync(UciUserDataSearchType.AccountId, userId.ToString());
    UciUserState? userState = await _uciUserStateService.GetUciUserStateAsync(userId, false);

    if (userData == null || userState == null)
    {
      return null;
    }

    UciUser user = new(userData, userState);

    return new ConferenceEntityStatusFieldViewModel(addConferenceViewModel, user) { IsModerator = isModerator };
  }

  /// <summary>
  /// Null flags count as false. Active matches conferences that are not terminated or are flagged
  /// active, and Terminated matches terminated ones. A conference with both flags true appears
  /// under both types, and any other type matches nothing.
  /// </summary>
  private Func<RestManagedConference, bool> FilterConferences(ConferenceType selected)
  {
    return restManagedConference => selected == ConferenceType.Active && (!restManagedConference.Summary.IsTerminated.GetValueOrDefault() || restManagedConference.Summary.IsActive.GetValueOrDefault())
                                    || selected == ConferenceType.Terminated && restManagedConference.Summary.IsTerminated.GetValueOrDefault();
  }

  private async Task LoadConferencesAsync()
  {
    // Throws if UserState has not arrived yet, since the null-forgiving operator does not guard
    // it.
    int ownUserId = UserState!.AccountId;
    List<ManagedConferenceSummary>? summaries = await _restConferencesService.GetConferencesAsync(ownUserId);
    List<RestManagedConference> managedConferences = new();

    // A null result leaves the current list untouched, while an empty list goes on to clear it.
    if (summaries == null)
    {
      return;
    }

    foreach (ManagedConferenceSummary summary in summaries)
    {
      // Details are fetched one summary at a time, and summaries whose details come back null are
      // left out.
      RestManagedConference? managedConference = await _restConferencesService.GetConferenceDetailsAsync(ownUserId, summary.ConferenceId);

      if (managedConference != null)
      {
        // The filter reads Summary flags, so every kept conference needs its summary attached
        // here.
        managedConference.Summary = summary;
        managedConferences.Add(managedConference);
      }
    }

    // Clearing and adding inside one Edit produces a single change set, so the pipeline re-filters
    // and re-sorts once and never shows an empty list in between.
    _managedConferences.Edit(innerList =>
    {
      innerList.Clear();
      innerList.AddRange(managedConferences);
    });
  }

  #endregion Private Methods
}
