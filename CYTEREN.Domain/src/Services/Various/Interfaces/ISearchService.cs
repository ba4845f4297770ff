using DynamicData;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.AddressBook;

namespace CYTEREN.Domain.Services.Various.Interfaces;

/// <summary>
/// Searches users, the address book and Outlook contacts; the results arrive in three lists.
/// </summary>
public interface ISearchService : IDisposable
{
    /// <summary>
    /// True when a search has finished, false when a newer one replaced it.
    /// </summary>
    IObservable<bool> SearchFinished { get; }

    /// <summary>
    /// Replaces the results with those for the term; an empty term clears them.
    /// </summary>
    void Search(string searchTerm, bool includeOutlook = true);

    IObservable<IChangeSet<UciUser>> ConnectUserResults();

    IObservable<IChangeSet<ResolvedContact>> ConnectAddressBookResults();

    IObservable<IChangeSet<ResolvedContact>> ConnectOutlookResults();
}
