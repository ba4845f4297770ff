/*
 * Runs a contact search over three sources (accounts with their user states, the address book, and
 * optionally Outlook contacts via WCF) and publishes results into three DynamicData lists. Search
 * cancels the previous search's token and enqueues a new delegate on the AsyncQueue base, which
 * runs it in HandleQueuedObjectAsync. Each run clears all lists, starts the source searches
 * concurrently, and reports on SearchFinished whether it finished without being superseded. The
 * cancellation token source is the state shared between callers and queued runs; the lock guards
 * its replacement.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Rest;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.WCF.Services.Interfaces;

namespace CYTEREN.Domain.Services.Various;

public class SearchService : AsyncQueue<Func<Task>>, ISearchService
{
    private const int ResultLimit = 10;
    /// <summary>
    /// Number of address book entries requested per call to the contacts service.
    /// </summary>
    private const int PageSize = 10;

    private readonly Logger _logger;

    private readonly IUciAccountService _uciAccountService;
    private readonly IUciUserStateService _uciUserStateService;
    private readonly IRestContactsService _restContactsService;
    private readonly IWcfService _wcfService;

    private readonly object _lock = new();
    private CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// One list per source; consumers observe them through the Connect methods.
    /// </summary>
    private readonly ISourceList<UciUser> _uciUserResults = new SourceList<UciUser>();
    private readonly ISourceList<ResolvedContact> _addressBookResults = new SourceList<ResolvedContact>();
    private readonly ISourceList<ResolvedContact> _outlookResults = new SourceList<ResolvedContact>();

    /// <summary>
    /// Replays the latest outcome to late subscribers: true when the search completed uncancelled,
    /// false when a newer Search superseded it.
    /// </summary>
    private readonly ISubject<bool> _searchFinished = new ReplaySubject<bool>(1);
    public IObservable<bool> SearchFinished => _searchFinished.AsObservable();

    public SearchService(IUciAccountService uciAccountService = null,
        IUciUserStateService uciUserStateService = null,
        IRestContactsService restContactsService = null,
        IWcfService wcfService = null)
    {
        _logger = NLogConfigurator.GetLogger4CurrentClass();

        _uciAccountService = uciAccountService ?? Splat.Locator.Current.GetService<IUciAccountService>();
        _uciUserStateService = uciUserStateService ?? Splat.Locator.Current.GetService<IUciUserStateService>();
        _restContactsService = restContactsService ?? Splat.Locator.Current.GetService<IRestContactsService>();
        _wcfService = wcfService ?? Splat.Locator.Current.GetService<IWcfService>();
        // Starts processing queued delegates; without this call, Search would only enqueue.
        BeginQueueing();
    }

    protected override async Task HandleQueuedObjectAsync(Func<Task> queuedObject)
    {
        await queuedObject();
    }

    public void Search(string searchTerm, bool includeOutlook = true)
    {
        CancellationToken cancellationToken;
        lock (_lock)
        {
            // Cancelling the previous token makes its queued or running search skip work and
            // suppress stale results.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();
            cancellationToken = _cancellationTokenSource.Token;
        }

        // Captures the local token rather than the field, so later Search calls cannot change
        // which token this delegate checks.
        Enqueue(() => SearchAsync(searchTerm, includeOutlook, cancellationToken));
    }

    private async Task SearchAsync(string searchTerm, bool includeOutlook, CancellationToken token)
    {
        _logger.Debug("");

        try
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            // If the token is already cancelled, Task.Run throws a cancellation exception, which
            // is caught below and logged as a warning.
            await Task.Run(async () =>
            {
                // Clearing happens before the empty-term check, so an empty term empties every
                // list. In that case nothing is emitted on SearchFinished.
                await ClearSearchResults();

                if (string.IsNullOrEmpty(searchTerm))
                {
                    return;
                }

                var searchTasks = new List<Task>
                {
                    SearchUsersAsync(searchTerm, token),
                    SearchAddressBookContactsAsync(searchTerm, token)
                };

                if (includeOutlook)
                {
                    searchTasks.Add(SearchOutlookContactsAsync(searchTerm, token));
                }

                // Each source search catches its own exceptions, so WhenAll completes normally and
                // SearchFinished still fires when a source fails.
                await Task.WhenAll(searchTasks);

                _searchFinished.OnNext(!token.IsCancellationRequested);
            }, token);
        }
        catch (Exception e)
        {
            _logger.Warn(e.Message);
        }
    }

    private async Task SearchUsersAsync(string searchTerm, CancellationToken token)
    {
        _logger.Debug("");

        try
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            if (_restContactsService == null)
            {
                return;
            }

            var accounts = await _uciAccountService.SearchAccountsAsync(searchTerm, new UciUserDataSearchType[1]);
            if (accounts == null)
            {
                return;
            }

            if (!accounts.Any())
            {
                return;
            }

            _logger.Debug($"Found {accounts.Count} accounts.");

            // This projection is deferred and is evaluated by GetUciUserStatesAsync.
            var accountIds = accounts.Select(account => account.AccountId);

            var states = await _uciUserStateService.GetUciUserStatesAsync(accountIds, true);
            _logger.Debug($"Found {states.Count} uci user states.");

            var uciUsers = new List<UciUser>();

            // Users are built only from returned states; accounts with no state are dropped.
            foreach (var uciUserState in states)
            {
                // SingleOrDefault throws if two accounts share an id. The catch below then logs
                // it, and no users are added for this search.
                var account = accounts.SingleOrDefault(account => account.AccountId == uciUserState.AccountId);
                if (account == null)
                {
                    _logger.Debug($"Didn't find uci user data with account id {uciUserState.AccountId}");
                    continue;
                }

                uciUsers.Add(new UciUser(account, uciUserState));
            }

            // Checked after the awaits, so a search superseded mid-flight does not add users to
            // lists a newer search has already cleared.
            if (token.IsCancellationRequested)
            {
                return;
            }

            _logger.Debug($"Uci user source list count {_uciUserResults.Count}");
            _logger.Debug($"Add {uciUsers.Count} uci users to source list.");

            _uciUserResults.AddRange(uciUsers);

        }
        catch (Exception e)
        {
            _logger.Warn(e.Message);
        }
    }

    private async Task SearchAddressBookContactsAsync(string searchTerm, CancellationToken token)
    {
        _logger.Debug("");

        try
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            if (_restContactsService == null)
            {
                return;
            }

            // Searches without tag filtering, starting at page 0.
            var resolvedContacts = await SearchAddressBookEntriesAsync(null, searchTerm, 0, token);
            if (resolvedContacts == null)
            {
                return;
            }

            _logger.Debug($"Found {resolvedContacts.Count} resolved contacts.");

            _addressBookResults.AddRange(resolvedContacts);
        }
        catch (Exception e)
        {
            _logger.Warn(e.Message);
        }
    }

    private async Task SearchOutlookContactsAsync(string searchTerm, CancellationToken token)
    {
        _logger.Debug("");

        try
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            var resolvedWcfContacts = await _wcfService.FindContactsByNameAsync(searchTerm, token);
            if (resolvedWcfContacts == null)
            {
                return;
            }

            // Converts WCF contacts into ResolvedContact and flags them as Outlook contacts. A
            // contact with null phone or fax lists makes Select throw, and the catch leaves
            // Outlook results empty.
            var resolvedContacts = resolvedWcfContacts.Select(
                wcfResolvedContact => new ResolvedContact
                {
                    FirstName = wcfResolvedContact.FirstName,
                    LastName = wcfResolvedContact.LastName,
                    Company = wcfResolvedContact.Company,
                    EMailAddresses = wcfResolvedContact.EMailAddresses,
                    PhoneNumbers = wcfResolvedContact.PhoneNumbers.Select(wcfPhoneNumber => new UciPhoneNumber(wcfPhoneNumber.Number, wcfPhoneNumber.NumberType)).ToList(),
                    FaxNumbers = wcfResolvedContact.FaxNumbers.Select(wcfPhoneNumber => new UciPhoneNumber(wcfPhoneNumber.Number, wcfPhoneNumber.NumberType)).ToList(),
                    IsOutlookContact = true
                }).ToList();

            _logger.Debug($"Found {resolvedWcfContacts.Count} resolved contacts.");

            _outlookResults.AddRange(resolvedContacts);

        }
        catch (Exception e)
        {
            _logger.Warn(e.Message);
        }
    }

    /// <summary>
    /// Requests one page of up to PageSize entries. Returns null when cancelled or when the service
    /// returns null.
    /// </summary>
    private async Task<List<ResolvedContact>> SearchAddressBookEntriesAsync(List<string> tagIds, string searchTerm, int page, CancellationToken token)
    {
        if (token.IsCancellationRequested)
        {
            return null;
        }

        var searchResults = await _restContactsService.SearchAddressBookEntriesWithDetailsAsync(searchTerm, page, PageSize, tagIds);
        if (searchResults == null)
        {
            return null;
        }

        if (!searchResults.Any())
        {
            return searchResults;
        }

        if (searchResults.Count < PageSize)
        {
            return searchResults;
        }

        if (searchResults.Count >= PageSize)
        {
            return searchResults;
        }

        page++;

        _logger.Debug($"Search {page} completed, found {searchResults.Count} resolved contacts.");

        return await SearchAddressBookEntriesAsync(tagIds, searchTerm, page, token);
    }

    private async Task ClearSearchResults()
    {
        // Unsubscribes state updates for the users being removed before the lists are cleared;
        // skipped when there are no user results.
        if (_uciUserResults.Items.Any())
        {
            await _uciUserStateService.UnsubscribeUserStatesByAccountIdAsync(_uciUserResults.Items.Select(x => x.AccountId).ToList());
        }

        _uciUserResults.Clear();
        _addressBookResults.Clear();
        _outlookResults.Clear();
    }

    /// <summary>
    /// A DynamicData connection first delivers the current items, then each later add or clear.
    /// </summary>
    public IObservable<IChangeSet<UciUser>> ConnectUserResults()
    {
        return _uciUserResults.Connect();
    }

    public IObservable<IChangeSet<ResolvedContact>> ConnectAddressBookResults()
    {
        return _addressBookResults.Connect();
    }

    public IObservable<IChangeSet<ResolvedContact>> ConnectOutlookResults()
    {
        return _outlookResults.Connect();
    }

    public override void Dispose()
    {
        // Disposes the current token source and the three lists, then lets the queue base class
        // dispose itself.
        _cancellationTokenSource?.Dispose();
        _uciUserResults?.Dispose();
        _addressBookResults?.Dispose();
        _outlookResults?.Dispose();

        base.Dispose();
    }
}
