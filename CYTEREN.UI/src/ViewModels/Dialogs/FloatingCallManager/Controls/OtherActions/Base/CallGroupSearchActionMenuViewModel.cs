/*
 * Base of the destination menus of a call participant: it binds the user's function keys, and the
 * address book, contact and user search results, into read-only collections whose entries come
 * from the overridable CreateField methods. Typing into SearchTerm drives the search service, and
 * results arrive through the service's connected streams, not from the Search call. Both
 * collections are filled on the given scheduler, or on the main-thread scheduler when none is
 * passed. Dispose ends the subscriptions and also disposes the search service.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Consultation;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

/// <summary>
/// An action menu that picks a destination for the participant's call: the user's function keys,
/// and the users and contacts found for the typed search term. The search runs once the term has
/// stayed unchanged for 750 ms.
/// </summary>
public abstract class CallGroupSearchActionMenuViewModel : CallGroupActionMenuViewModel
{
    /// <summary>
    /// Disposed together with this menu, including an instance that was passed in.
    /// </summary>
    private readonly ISearchService _searchService;

    /// <summary>
    /// Keeps a second Dispose call from disposing the subscriptions and the search service again.
    /// </summary>
    private bool _disposed;

    private readonly IDisposable _searchSubscribe;
    private readonly IDisposable _searchResultsSubscribe;
    private readonly IDisposable _functionKeysSubscribe;

    /// <summary>
    /// Assigned by Bind in the constructor and kept current by its subscription until disposal.
    /// </summary>
    private readonly ReadOnlyObservableCollection<EntityStatusFieldViewModel> _searchResults;
    private readonly ReadOnlyObservableCollection<EntityStatusFieldViewModel> _functionKeys;

    protected IPhoneService PhoneService { get; }

    /// <summary>
    /// Its CallParticipantId is given to every destination field created by this menu.
    /// </summary>
    public CallParticipantProxy CallParticipant { get; }

    [Reactive]
    public string SearchTerm { get; set; } = string.Empty;

    public ReadOnlyObservableCollection<EntityStatusFieldViewModel> SearchResults => _searchResults;

    public ReadOnlyObservableCollection<EntityStatusFieldViewModel> FunctionKeys => _functionKeys;

    protected CallGroupSearchActionMenuViewModel(
        CallParticipantProxy callParticipant,
        IPhoneService? phoneService,
        IUciFunctionKeyService? uciFunctionKeyService,
        ISearchService? searchService,
        IScheduler? scheduler)
    {
        CallParticipant = callParticipant;
        PhoneService = phoneService ?? Locator.Current.GetService<IPhoneService>()!;
        uciFunctionKeyService ??= Locator.Current.GetService<IUciFunctionKeyService>()!;
        _searchService = searchService ?? Locator.Current.GetService<ISearchService>()!;

        // The address book and the other contact results are merged first and share one
        // CreateField overload; user results are transformed on their own and merged after.
        // DisposeMany disposes a field when it drops out of the results or when the subscription
        // ends.
        _searchResultsSubscribe = _searchService
            .ConnectAddressBookResults()
            .Merge(_searchService.ConnectOutlookResults())
            .Transform(resolvedContact => CreateField(resolvedContact))
            .Merge(_searchService
                .ConnectUserResults()
                .Transform(uciUser => CreateField(uciUser)))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _searchResults)
            .DisposeMany()
            .Subscribe();

        // Function keys come from the key service, not from the search, so they show before
        // anything is typed.
        _functionKeysSubscribe = uciFunctionKeyService
            .Connect()
            .Transform(uciFunctionKey => CreateField(uciFunctionKey))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _functionKeys)
            .DisposeMany()
            .Subscribe();

        // The first value is the empty term of the new menu; it searches nothing.
        _searchSubscribe = this
            .WhenAnyValue(x => x.SearchTerm)
            .Skip(1)
            .Throttle(TimeSpan.FromMilliseconds(750), scheduler ?? RxApp.TaskpoolScheduler)
            .DistinctUntilChanged()
            .Subscribe(searchTerm => _searchService.Search(searchTerm, true));
    }

    // A destination places a consultation call by default; the forward menu forwards instead.
    protected virtual EntityStatusFieldViewModel CreateField(UciUser uciUser)
    {
        // The participant's id is captured when the field is created, so a field keeps it for its
        // whole lifetime.
        return new ConsultationEntityStatusFieldViewModel(CallParticipant.CallParticipantId, uciUser, PhoneService);
    }

    protected virtual EntityStatusFieldViewModel CreateField(UciFunctionKey uciFunctionKey)
    {
        return new ConsultationEntityStatusFieldViewModel(CallParticipant.CallParticipantId, uciFunctionKey, PhoneService);
    }

    protected virtual EntityStatusFieldViewModel CreateField(ResolvedContact resolvedContact)
    {
        return new ConsultationEntityStatusFieldViewModel(CallParticipant.CallParticipantId, resolvedContact, PhoneService);
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // The term subscription ends first, so no new search is started while the search
                // service is being disposed.
                _searchSubscribe.Dispose();
                _searchResultsSubscribe.Dispose();
                _functionKeysSubscribe.Dispose();
                _searchService.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
