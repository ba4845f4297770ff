/*
 * Drives the quick-search box. Search terms go to ISearchService, and its address-book, Outlook
 * and user results are merged into one bound list of status-field view models. A dialable number
 * is derived from the term, and a call goes either to the selected result's primary number or to
 * that derived number. GetSuggestionsAsync starts a search and waits until the service reports it
 * finished, cancelling any older wait. A call placed here, or from any result's own command,
 * clears the term, the selection and the results.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Models;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels
{
    public class QuickSearchViewModel : DisposableReactiveObject, ISuggestionProvider
    {
        private readonly ISearchService _searchService;

        private readonly IPhoneService _phoneService;

        private bool _disposed;

        private readonly IDisposable _searchResultsSubscribe;

        private readonly IDisposable _phoneNumberSubscribe;

        private readonly IDisposable _clearSuggestionsSubscribe;

        private readonly List<IDisposable> _searchFinishedTasks;

        private CancellationTokenSource _cancellationTokenSource;

        private readonly object _lockToken;

        private readonly ReadOnlyObservableCollection<QuickSearchEntityStatusFieldViewModel> _searchResults;

        public ReadOnlyObservableCollection<QuickSearchEntityStatusFieldViewModel> SearchResults => _searchResults;

        [Reactive]
        public string SearchTerm { get; set; }

        [Reactive]
        public QuickSearchEntityStatusFieldViewModel SelectedStatusField { get; set; }

        [ObservableAsProperty]
        public string PhoneNumber { get; }

        public QuickSearchRedialsViewModel QuickSearchRedials { get; private set; }

        public ReactiveCommand<Unit, Unit> PlaceCallCommand { get; }

        public QuickSearchViewModel(ISearchService searchService = null, IPhoneService phoneService = null, IPhoneNumberConverterService phoneNumberConverterService = null, ICallListService callListService = null, IScheduler scheduler = null)
        {
            _searchService = searchService ?? Locator.Current.GetService<ISearchService>();
            _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();
            phoneNumberConverterService ??= Locator.Current.GetService<IPhoneNumberConverterService>();

            QuickSearchRedials = new QuickSearchRedialsViewModel(callListService, scheduler);

            _searchFinishedTasks = new List<IDisposable>();
            _lockToken = new object();

            // Address-book and Outlook results are both ResolvedContact change sets, so they are
            // merged and transformed together; user results need the UciUser constructor and are
            // merged afterwards. Item view models are disposed when they leave the results or when
            // this subscription ends, and 25 is the reset threshold of Bind.
            _searchResultsSubscribe = _searchService?
                .ConnectAddressBookResults()
                .Merge(_searchService
                           .ConnectOutlookResults())
                .Transform(resolvedContact => new QuickSearchEntityStatusFieldViewModel(this, resolvedContact))
                .Merge(_searchService
                           .ConnectUserResults()
                           .Transform(uciUser => new QuickSearchEntityStatusFieldViewModel(this, uciUser)))
                .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                .DisposeMany()
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Bind(out _searchResults, 25)
                .DisposeMany()
                .Subscribe();

            // Change related phone number with a valid SearchTerm.
            _phoneNumberSubscribe = this
                .WhenAnyValue(x => x.SearchTerm)
                .Select(searchTerm => phoneNumberConverterService?.CleanAndFixDialString(searchTerm, PhoneNumberSource.PlaceCall))
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.PhoneNumber);

            // The command has no can-execute condition, so it stays enabled whether or not a
            // result is selected.
            PlaceCallCommand = ReactiveCommand.Create(PlaceCall);

            // Clearing after every execution resets the box once a call has been placed.
            _clearSuggestionsSubscribe =
                PlaceCallCommand
                .Subscribe(_ => ClearSuggestions());
        }

        /// <summary>
        /// Every term is accepted, so each one reaches GetSuggestionsAsync.
        /// </summary>
        public bool IsSearchTermValid(string searchTerm)
        {
            return true;
        }

        public async Task GetSuggestionsAsync(string searchTerm)
        {
            _searchService.Search(searchTerm);
            CancellationToken token;
            // Under the lock, the previous source is cancelled before it is disposed, so an older
            // pending wait ends with TaskCanceledException, which is caught below. Only the newest
            // call keeps a live token.
            lock (_lockToken)
            {
                _cancellationTokenSource?.Cancel();
                _cancellationTokenSource?.Dispose();
                _cancellationTokenSource = new CancellationTokenSource();
                token = _cancellationTokenSource.Token;
            }

            try
            {
                // Throttle emits only after SearchFinished has been quiet for 500 ms, and Where
                // then needs that last value to be true. For example, true at 0 ms followed by
                // false at 200 ms emits false at 700 ms, which is filtered out, so the wait goes
                // on.
                Task<bool> searchTask = _searchService
                                            .SearchFinished
                                            .Throttle(TimeSpan.FromMilliseconds(500))  // This is a "timeout" for a last search result.
                                            .Where(x => x)
                                            .Take(1)
                                            .ToTask(token);
                // Completed tasks are dropped before each new one is kept, and the rest are
                // disposed at Dispose.
                _searchFinishedTasks.RemoveAll(task => task is Task { IsCompleted: true });
                _searchFinishedTasks.Add(searchTask);
                await searchTask;
            }
            catch (TaskCanceledException)
            {
                // Do nothing.
            }
        }

        public void ClearSuggestions()
        {
            // Setting the term reruns the WhenAnyValue chain, so PhoneNumber is recomputed from
            // the empty term.
            SearchTerm = string.Empty;
            // The next search disposes the results, so no result stays selected past this one.
            SelectedStatusField = null;
            // Searching for the empty string replaces the current result set.
            _searchService.Search(string.Empty);
        }

        /// <summary>
        /// A non-empty primary number on the selected result wins and is tagged QuickSearchResult.
        /// With no selection, or an empty primary number, the number derived from the search term
        /// is dialled and tagged PlaceCall. The event is tracked before the call is placed.
        /// </summary>
        private void PlaceCall()
        {
            var primaryPhoneNumber = SelectedStatusField?.EntityStatusViewModel.PrimaryPhoneNumber;
            var useSuggestionNumber = !string.IsNullOrEmpty(primaryPhoneNumber);
            TrackingUtils.TrackEvent(TrackedEvent.CallOutgoingStarted, "Source", "QuickSearch");
            _phoneService.PlaceCallWithPhone(useSuggestionNumber ? primaryPhoneNumber : PhoneNumber, phoneNumberSource: useSuggestionNumber ? PhoneNumberSource.QuickSearchResult : PhoneNumberSource.PlaceCall);
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // The pending wait is cancelled first, then the subscriptions, the kept tasks,
                    // the command, the search service and the redials view model are released, and
                    // the reference to the redials view model is dropped.
                    _cancellationTokenSource?.Cancel();
                    _cancellationTokenSource?.Dispose();

                    _searchResultsSubscribe?.Dispose();
                    _phoneNumberSubscribe?.Dispose();
                    _clearSuggestionsSubscribe?.Dispose();

                    _searchFinishedTasks?.ForEach(task => task.Dispose());

                    PlaceCallCommand?.Dispose();

                    _searchService?.Dispose();

                    QuickSearchRedials.Dispose();
                    QuickSearchRedials = null;
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
