/*
 * Shows the calls currently waiting in one queue and lets the user grab one by its id. The queue
 * service's call stream for the account is refreshed whenever a call's state changes. Only calls
 * whose state is below Connected are kept, each is wrapped in a proxy, and the list is bound on
 * the scheduler. The command grabs a call through the same service for the stored account.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Models.Uci.IQueue;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models.Proxies;

namespace CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

public class QueueCallsQueueTabViewModel : QueueCallsTabViewModel
{
    private readonly IUciQueueService _uciQueueService;
    private bool _disposed;
    private readonly IDisposable _uciQueueCallsSubscribe;
    private readonly int _queueAccountId;
    private readonly ReadOnlyObservableCollection<UciQueueCallProxy> _uciQueueCalls;

    public override string Title => "iQueue";
    public ReadOnlyObservableCollection<UciQueueCallProxy> UciQueueCalls => _uciQueueCalls;
    public ReactiveCommand<string, Unit> GrabCallCommand { get; }

    /// <summary>
    /// Initializes the QueueCallsQueueTabViewModel
    /// </summary>
    /// <param name="queueAccountId">The queue id to listen on</param>
    /// <param name="uciQueueService">The IUciQueueService to use. If not specified it is resolved at runtime.</param>
    /// <param name="scheduler">The Scheduler to use. If not specified RxApp.MainThreadScheduler is used.</param>
    public QueueCallsQueueTabViewModel(int queueAccountId, IUciQueueService? uciQueueService = null, IScheduler? scheduler = null)
    {
        _queueAccountId = queueAccountId;
        _uciQueueService = uciQueueService ?? Locator.Current.GetService<IUciQueueService>();
        // AutoRefreshOnObservable re-runs the filter each time a call's state changes, so a call
        // leaves the list once it reaches Connected or any state ordered after it. Proxies are
        // created only for calls that pass the filter. DisposeMany disposes each proxy when it is
        // removed, or when the subscription ends.
        _uciQueueCallsSubscribe = _uciQueueService.ConnectCalls(queueAccountId)
            .AutoRefreshOnObservable(x => x.UciQueueCallStateChanged)
            .Filter(x => x.UciQueueCallState < UciQueueCallState.Connected)
            .Transform(uciQueueCall => new UciQueueCallProxy(uciQueueCall))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _uciQueueCalls)
            .DisposeMany()
            .Subscribe();

        GrabCallCommand = ReactiveCommand.CreateFromTask<string>(GrabCallAsync);
    }

    private async Task GrabCallAsync(string callId)
    {
        // The account id captured at construction is paired with the call id given by the view.
        // The second argument is always an empty string.
        await _uciQueueService.GrabQueueCallAsync(_queueAccountId, string.Empty, callId);
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // Ending the subscription also lets DisposeMany dispose the proxies still in the
                // list.
                _uciQueueCallsSubscribe?.Dispose();
                GrabCallCommand?.Dispose();
            }
            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
