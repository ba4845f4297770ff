using DynamicData;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Various.Proxies;

namespace CYTEREN.Domain.Services.Various.Proxies.Interfaces;

/// <summary>
/// The loaded address book entries and the tags they are filed under.
/// </summary>
public interface IAddressBookService : IDisposable
{
    IObservable<IChangeSet<AddressBookEntrySummary>> ConnectSummaries();

    IObservable<IChangeSet<AddressBookTag>> ConnectTags();

    /// <summary>
    /// Loads the next page; with reload the list starts again with the given filter (null keeps
    /// the last one).
    /// </summary>
    void Load(AddressBookFilter addressBookFilter, bool reload = false);
}
