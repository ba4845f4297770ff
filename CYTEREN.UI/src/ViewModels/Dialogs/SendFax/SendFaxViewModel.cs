using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.UI.ViewModels.Dialogs.SendFax.Controls;

namespace CYTEREN.UI.ViewModels.Dialogs.SendFax {
  /// <summary>
  /// Represents a view model for sending a fax.
  /// </summary>
  public class SendFaxViewModel : DialogViewModel, ISuggestionProvider {
    #region Fields

    private readonly IFaxQueueService _faxQueueService;

    private readonly IUciFaxService _uciFaxService;

    private readonly ISearchService _searchService;

    private readonly IPhoneNumberConverterService _phoneNumberConverterService;

    private readonly IDialogService _dialogService;

    private bool _disposed;

    private IDisposable? _durationSubscribe;

    private readonly IDisposable? _searchResultsSubscribe;

    private readonly IDisposable? _sentFaxSubscribe;

    private readonly IDisposable? _faxProxySubscribe;

    private readonly IDisposable? _faxStateSubscribe;

    private readonly List<IDisposable> _searchFinishedTasks;

    private readonly object _lockToken;

    private CancellationTokenSource? _cancellationTokenSource;

    private readonly ReadOnlyObservableCollection<SendFaxEntityStatusFieldViewModel> _searchResults;

    private readonly QueuedFax _queuedFax;
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the duration of the fax sending attempt.
    /// </summary>
    [Reactive] public TimeSpan Duration { get; set; }

    /// <summary>
    /// Gets or sets the number the fax will be sent to.
    /// </summary>
    [Reactive] public string SearchTerm { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to show the sending screen or the search results.
    /// </summary>
    [Reactive] public bool ShowSendScreen { get; set; }

    /// <summary>
    /// Gets the state of the fax.
    /// </summary>
    [ObservableAsProperty] public UciFaxState FaxState { get; }

    /// <summary>
    /// Gets the result of the fax attempt.
    /// </summary>
    [ObservableAsProperty] public FaxProxy? SentFax { get; }

    /// <summary>
    /// Gets the search results for local address book matches.
    /// </summary>
    public ReadOnlyObservableCollection<SendFaxEntityStatusFieldViewModel> SearchResults {
      get { return _searchResults; }
    }

    /// <summary>
    /// Gets the command for sending the fax.
    /// </summary>
    public ReactiveCommand<Unit, Unit> SendCommand { get; }

    /// <summary>
    /// Gets the command for clean up functionality.
    /// </summary>
    public ReactiveCommand<Unit, Unit> CleanUpCommand { get; }
    #endregion

    #region Constructors

    /// <summary>
    /// Creates a new instance of <see cref="SendFaxViewModel"/>.
    /// </summary>
    /// <param name="queuedFax">The queued fax to send.</param>
    /// <param name="faxQueueService">Reference to an instance of <see cref="IFaxQueueService"/>.</param>
    /// <param name="uciFaxService">Reference to an instance of <see cref="IUciFaxService"/>.</param>
    /// <param name="searchService">An instance of <see cref="ISearchService"/>.</param>
    /// <param name="phoneNumberConverterService">An instance of <see cref="IPhoneNumberConverterService"/>.</param>
    /// <param name="dialogService">An instance of <see cref="IDialogService"/>.</param>
    /// <param name="scheduler">The scheduler to use for observable sequences.</param>
    public SendFaxViewModel(QueuedFax queuedFax, IFaxQueueService? faxQueueService = null, IUciFaxService? uciFaxService = null, ISearchService? searchService = null, IPhoneNumberConverterService? phoneNumberConverterService = null, IDialogService? dialogService = null, IScheduler? scheduler = null) {
      // Services passed in are used as given; any left null are resolved from the Splat locator,
      // so tests can inject their own instances.
      _faxQueueService = faxQueueService ?? Locator.Current.GetService<IFaxQueueService>();
      _uciFaxService = uciFaxService ?? Locator.Current.GetService<IUciFaxService>();
      _searchService = searchService ?? Locator.Current.GetService<ISearchService>();
      _phoneNumberConverterService = phoneNumberConverterService ?? Locator.Current.GetService<IPhoneNumberConverterService>();
      _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>();
      _queuedFax = queuedFax;
      // The search box starts with the queued number, so a fax that already has a number can be
      // sent without searching.
      SearchTerm = queuedFax.FaxNumber;
      _searchFinishedTasks = [];
      _lockToken = new object();
      // Address book and Outlook contacts are merged with users, and only entries with at least
      // one fax number are kept; the bound list holds changes in batches of 25.
      _searchResultsSubscribe = _searchService?.ConnectAddressBookResults()
          .Merge(_searchService.ConnectOutlookResults())
          .Transform(resolvedContact => new SendFaxEntityStatusFieldViewModel(resolvedContact))
          .Merge(_searchService.ConnectUserResults()
              .Transform(uciUser => new SendFaxEntityStatusFieldViewModel(uciUser), false)
              .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
              .DisposeMany())
          .Filter(x => x.FaxNumbers.Any())
          .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
          .Bind(out _searchResults, 25)
          .DisposeMany()
          .Subscribe();
      // Ignores repeats of the fax already shown, so the proxy and the duration timer are only
      // rebuilt when a different fax id arrives.
      _sentFaxSubscribe =_uciFaxService?.SendingFaxChanged
          .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
          .WhereNotNull()
          .Where(uciFax => !uciFax.Id.Equals(SentFax?.Id))
          .Select(uciFax => new FaxProxy(uciFax))
          .ToPropertyEx(this, x => x.SentFax);
      _faxProxySubscribe = this
          .WhenAnyValue(x => x.SentFax)
          .WhereNotNull()
          .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
          .Subscribe(faxProxy => {
            // Stops the timer of the previous fax before starting a new one, so only one timer
            // ever writes to Duration.
            _durationSubscribe?.Dispose();
            // Duration is measured from the fax timestamp and ticks once per second; for example,
            // a timestamp of 12:00:00 read at 12:00:07 gives 7 seconds.
            _durationSubscribe = Observable
                .Interval(TimeSpan.FromSeconds(1))
                .Select(_ => DateTime.Now - faxProxy.Timestamp)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Subscribe(duration => {
                  Duration = duration;
                });
          });
      // Follows the state of whichever fax is current and republishes it on the UI scheduler.
      _faxStateSubscribe = this
          .WhenAnyValue(x => x.SentFax.State)
          .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
          .ToPropertyEx(this, x => x.FaxState);

      // Sending is only allowed when the search term cleans to a non-empty fax dial string.
      var sendCanExecute = this
          .WhenAnyValue(x => x.SearchTerm, searchTerm => !string.IsNullOrEmpty(_phoneNumberConverterService?.CleanAndFixDialString(searchTerm, PhoneNumberSource.Fax)));
      SendCommand = ReactiveCommand.CreateFromTask(SendAsync, sendCanExecute);
      CleanUpCommand = ReactiveCommand.Create(CleanUpDialog);
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Send the fax.
    /// </summary>
    public async Task SendAsync() {
      // Switches to the sending screen first; CleanUpDialog reads this flag to decide whether the
      // queued fax stays in the queue.
      ShowSendScreen = true;
      // A number already stored on the queued fax wins over whatever is in the search box.
      if (string.IsNullOrEmpty(_queuedFax.FaxNumber)) {
        _queuedFax.FaxNumber = _phoneNumberConverterService.CleanAndFixDialString(SearchTerm, PhoneNumberSource.Fax);
      }
      // Keeps the id returned by the fax service on the queued fax.
      _queuedFax.UciFaxId = await _uciFaxService.SendFaxAsync(_queuedFax.FaxNumber, _queuedFax.FilePath);
    }

    /// <summary>
    /// Cleans up the dialog after its called.
    /// </summary>
    public void CleanUpDialog() {
      // A fax is removed from the queue only if the dialog closes before sending started.
      if (!ShowSendScreen) {
        _faxQueueService.DeleteQueuedFax(_queuedFax.Id);
      }
      _dialogService.Dispose<SendFaxViewModel>();
    }

    /// <summary>
    /// A term counts as a search only if it has at least two characters and contains a letter, so
    /// "12" is not searched but "ab" is.
    /// </summary>
    public bool IsSearchTermValid(string searchTerm) {
      return searchTerm.Length >= 2 && Regex.Match(searchTerm, "[a-zA-Z]+").Success;
    }

    /// <summary>
    /// Each new search cancels the wait of the previous one, so only the latest search completes
    /// its task.
    /// </summary>
    public async Task GetSuggestionsAsync(string searchTerm) {
      _searchService.Search(searchTerm, true);
      // The lock keeps the cancel-and-replace of the token source atomic when searches overlap.
      CancellationToken token;
      lock (_lockToken) {
        _cancellationTokenSource?.Cancel();
        _cancellationTokenSource?.Dispose();
        _cancellationTokenSource = new CancellationTokenSource();
        token = _cancellationTokenSource.Token;
      }
      try {
        // Waits for the first true finished signal that holds steady for 500 ms, skipping short
        // bursts.
        var searchFinishedTask = _searchService
            .SearchFinished
            .Throttle(TimeSpan.FromMilliseconds(500))
            .Where(x => x)
            .Take(1)
            .ToTask(token);
        // Completed waits are dropped before each new one is kept.
        _searchFinishedTasks.RemoveAll(task => task is Task { IsCompleted: true });
        _searchFinishedTasks.Add(searchFinishedTask);
        await searchFinishedTask;
      }
      catch (TaskCanceledException) {
      }
    }

    public void ClearSuggestions() {
      // Clears the term and runs an empty search to reset the results.
      SearchTerm = string.Empty;
      _searchService.Search(string.Empty, true);
    }

    protected override void Dispose(bool disposing) {
      if (!_disposed) {
        if (disposing) {
          // Cancels any pending suggestion wait before the token source is disposed.
          _cancellationTokenSource?.Cancel();
          _cancellationTokenSource?.Dispose();
          _durationSubscribe?.Dispose();
          _searchResultsSubscribe?.Dispose();
          _sentFaxSubscribe?.Dispose();
          _faxProxySubscribe?.Dispose();
          _faxStateSubscribe?.Dispose();
          _searchFinishedTasks?.ForEach(task => task.Dispose());
          SendCommand?.Dispose();
          CleanUpCommand?.Dispose();
          _searchService?.Dispose();
        }
        _disposed = true;
      }

      base.Dispose(disposing);
    }
    #endregion
  }
}
