/*
 * Loads run as queued delegates. The constructor starts the queue and puts the tag load first.
 * Each Load call queues one page fetch, which reads and updates the shared paging state in
 * _addressBookFilter, _page and _allLoaded. Only these queued delegates touch that state, so a
 * reload and the page requests after it take turns in call order. Each fetched page is merged with
 * the entries already listed, and the whole list is sorted again.
 */
using DynamicData;
using NLog;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Various.Proxies;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;

namespace CYTEREN.Domain.Services.Various.Proxies;

/// <summary>
/// Pages the address book entries that match the filter's search term and tag from the REST
/// interface into a list sorted by the filter's order, and holds the tags (All first). Loads run
/// one after the other on the queue.
/// </summary>
public class AddressBookService : AsyncQueue<Func<Task>>, IAddressBookService
{
    private const int PageSize = 50;

    private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();

    private readonly IRestContactsService _restContactsService;
    private readonly ISourceList<AddressBookEntrySummary> _summaries = new SourceList<AddressBookEntrySummary>();
    private readonly ISourceList<AddressBookTag> _tags = new SourceList<AddressBookTag>();

    private AddressBookFilter? _addressBookFilter;
    private int _page;
    /// <summary>
    /// This is set once a page comes back shorter than PageSize. After that, Load calls without
    /// reload return without sending a request.
    /// </summary>
    private bool _allLoaded;

    public AddressBookService(IRestContactsService? restContactsService = null)
    {
        _restContactsService = restContactsService ?? Locator.Current.GetService<IRestContactsService>()!;
        BeginQueueing();
        Enqueue(LoadTagsAsync);
    }

    protected override async Task HandleQueuedObjectAsync(Func<Task> queuedObject) => await queuedObject();

    public IObservable<IChangeSet<AddressBookEntrySummary>> ConnectSummaries() => _summaries.Connect();

    public IObservable<IChangeSet<AddressBookTag>> ConnectTags() => _tags.Connect();

    public void Load(AddressBookFilter addressBookFilter, bool reload = false)
    {
        Enqueue(async () =>
        {
            if (reload)
            {
                // A reload with a null filter keeps the previous filter, but it still starts again
                // from page 0 with an empty list.
                if (addressBookFilter != null)
                {
                    _addressBookFilter = addressBookFilter;
                }

                _page = 0;
                _allLoaded = false;
                _summaries.Clear();
            }

            if (_allLoaded)
            {
                return;
            }

            var tagId = _addressBookFilter?.AddressBookTag?.Id;
            // Page numbers start at 0. An empty or null tag id sends no tag list, so the search is
            // not limited to a tag.
            var contacts = await _restContactsService.SearchAddressBookEntriesWithDetailsAsync(_addressBookFilter?.SearchTerm ?? string.Empty, _page,
                               PageSize, string.IsNullOrEmpty(tagId) ? null : new List<string> { tagId });
            // On a null result _page is not advanced, so the next Load asks for the same page
            // again.
            if (contacts == null)
            {
                return;
            }

            _page++;
            // With PageSize 50, a page of 50 entries means more may follow, and a page of 37 ends
            // paging. If the total is an exact multiple of 50, one more request that returns an
            // empty page ends it.
            _allLoaded = contacts.Count < PageSize;

            var sortBy = _addressBookFilter?.SortBy ?? new SortBy(SortByProperty.Name);
            _summaries.Edit(summaries =>
            {
                // Sorting the existing entries together with the new page keeps the whole list in
                // the filter's order, not just each page. The list is replaced inside one Edit, so
                // subscribers get a single change set.
                var sorted = Sort(summaries.Concat(contacts.Select(ToSummary)), sortBy).ToList();
                summaries.Clear();
                summaries.AddRange(sorted);
            });
        });
    }

    public override void Dispose()
    {
        _summaries.Dispose();
        _tags.Dispose();
        base.Dispose();
    }

    private async Task LoadTagsAsync()
    {
        try
        {
            var tags = await _restContactsService.GetAddressBookTagsAsync();
            _tags.Edit(list =>
            {
                list.Clear();
                list.Add(AddressBookTag.All);
                // All is always first, and tags without an id are dropped. If the request fails,
                // the previous tags stay in place.
                list.AddRange(tags.Where(tag => !string.IsNullOrEmpty(tag.Id)));
            });
        }
        catch (Exception e)
        {
            _logger.Error(e, "Reading the address book tags failed");
        }
    }

    private static AddressBookEntrySummary ToSummary(ResolvedContact contact) => new()
    {
        Id = contact.Id,
        Name = contact.Name,
        FirstName = contact.FirstName,
        LastName = contact.LastName,
        CompanyName = contact.Company,
        PhoneNumber = contact.PhoneNumbers.FirstOrDefault()?.Number ?? string.Empty,
        EMailAddress = contact.EMailAddresses.FirstOrDefault() ?? string.Empty
    };

    private static IEnumerable<AddressBookEntrySummary> Sort(IEnumerable<AddressBookEntrySummary> summaries, SortBy sortBy)
    {
        // Any other property falls back to Name. Keys are compared in the current culture,
        // ignoring case, in both directions.
        Func<AddressBookEntrySummary, string> key = sortBy.Property switch
        {
            SortByProperty.FirstName => summary => summary.FirstName,
            SortByProperty.LastName => summary => summary.LastName,
            SortByProperty.CompanyName => summary => summary.CompanyName,
            _ => summary => summary.Name
        };

        return sortBy.IsAscending
                   ? summaries.OrderBy(key, StringComparer.CurrentCultureIgnoreCase)
                   : summaries.OrderByDescending(key, StringComparer.CurrentCultureIgnoreCase);
    }
}
