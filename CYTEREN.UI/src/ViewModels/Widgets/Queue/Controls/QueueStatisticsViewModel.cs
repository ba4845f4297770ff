/*
 * Exposes live statistics for one queue account: missed and unanswered calls, callers in the
 * queue, free agents, average waiting time and total calls. The constructor fetches the statistics
 * object once from the queue service and wraps it in a proxy. Six pipelines of the same shape each
 * watch one proxy property, move its changes onto the given scheduler, or the main-thread
 * scheduler, and feed a matching read-only property. Dispose ends all six subscriptions before it
 * disposes and clears the proxy.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;

namespace CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

public class QueueStatisticsViewModel : DisposableReactiveObject
{
    private bool _disposed;
    private readonly IDisposable _missedCallsSubscribe;
    private readonly IDisposable _unansweredCallsSubscribe;
    private readonly IDisposable _callersInQueueSubscribe;
    private readonly IDisposable _freeAgentsSubscribe;
    private readonly IDisposable _averageWaitingTimeSubscribe;
    private readonly IDisposable _totalCallsSubscribe;
    /// <summary>
    /// The property raises change notifications, so the WhenAnyValue paths below react both to a
    /// new proxy and to changes inside it. It is set to null only in Dispose, after the
    /// subscriptions are gone, so that null never reaches the pipelines.
    /// </summary>
    [Reactive] private UciQueueStatisticsProxy UciQueueStatisticsProxy { get; set; }
    [ObservableAsProperty] public int MissedCalls { get; }
    [ObservableAsProperty] public int UnansweredCalls { get; }
    [ObservableAsProperty] public int CallersInQueue { get; }
    [ObservableAsProperty] public int FreeAgents { get; }
    [ObservableAsProperty] public int AverageWaitingTime { get; }
    [ObservableAsProperty] public int TotalCalls { get; }

    /// <summary>
    /// Initializes the QueueStatisticsViewModel
    /// </summary>
    /// <param name="queueAccountId">The queue id to listen on</param>
    /// <param name="uciQueueService">The IUciQueueService to use. If not specified it is resolved at runtime.</param>
    /// <param name="scheduler">The Scheduler to use. If not specified RxApp.MainThreadScheduler is used.</param>
    public QueueStatisticsViewModel(int queueAccountId, IUciQueueService? uciQueueService = null, IScheduler? scheduler = null)
    {
        // A service passed in is used as given, and otherwise one is resolved from the Splat
        // locator. It is not stored, because it is needed only for this one fetch.
        uciQueueService ??= Locator.Current.GetService<IUciQueueService>();
        // Statistics are fetched only here. Later updates reach this view model only through
        // property changes on the proxy.
        var uciQueueStatistics = uciQueueService.GetUciQueueStatistics(queueAccountId);
        UciQueueStatisticsProxy = new UciQueueStatisticsProxy(uciQueueStatistics);

        // WhenAnyValue emits the current value first, but because of ObserveOn it reaches
        // MissedCalls only when the scheduler runs it. Until then the property holds 0.
        _missedCallsSubscribe = this.WhenAnyValue(x => x.UciQueueStatisticsProxy.MissedCalls)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.MissedCalls);

        _unansweredCallsSubscribe = this.WhenAnyValue(x => x.UciQueueStatisticsProxy.UnansweredCalls)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.UnansweredCalls);

        _callersInQueueSubscribe = this.WhenAnyValue(x => x.UciQueueStatisticsProxy.CallersInQueue)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.CallersInQueue);

        _freeAgentsSubscribe = this.WhenAnyValue(x => x.UciQueueStatisticsProxy.FreeAgents)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.FreeAgents);

        _averageWaitingTimeSubscribe = this.WhenAnyValue(x => x.UciQueueStatisticsProxy.AverageWaitingTime)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.AverageWaitingTime);

        _totalCallsSubscribe = this.WhenAnyValue(x => x.UciQueueStatisticsProxy.TotalCalls)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.TotalCalls);
    }

    /// <summary>
    /// The flag keeps a second Dispose from touching the cleared proxy, while base.Dispose is still
    /// called every time.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // The six subscriptions are released before the proxy is disposed, so no pipeline
                // reads a disposed proxy.
                _missedCallsSubscribe?.Dispose();
                _unansweredCallsSubscribe?.Dispose();
                _callersInQueueSubscribe?.Dispose();
                _freeAgentsSubscribe?.Dispose();
                _averageWaitingTimeSubscribe?.Dispose();
                _totalCallsSubscribe?.Dispose();
                UciQueueStatisticsProxy?.Dispose();
                UciQueueStatisticsProxy = null;
            }
            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
