/*
 * Wraps one queued call in a proxy and exposes its connected flag, waiting period, name and number
 * for binding, plus a command that asks the queue service to grab that call. Two reactive
 * pipelines watch the proxy's state and period and hand each change to the given scheduler, or the
 * main-thread scheduler, before it reaches a read-only property. Dispose releases both
 * subscriptions and the command, then disposes and clears the proxy.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Uci.IQueue;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;

namespace CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

public class QueueCallViewModel : DisposableReactiveObject
{
    private readonly IUciQueueService _uciQueueService;
    private bool _disposed;
    private readonly IDisposable _isConnectedSubscribe;
    private readonly IDisposable _periodSubscribe;

    public UciQueueCallProxy UciQueueCallProxy { get; private set; }
    [ObservableAsProperty] public bool IsConnected { get; }
    [ObservableAsProperty] public TimeSpan Period { get; }
    public string Name => UciQueueCallProxy.Name;
    public string Number => UciQueueCallProxy.Number;
    public ReactiveCommand<Unit, Unit> CommandGrabCall { get; }

    /// <summary>
    /// Initializes the QueueCallViewModel
    /// </summary>
    /// <param name="uciQueueCall">The queue call proxy to wrap</param>
    /// <param name="uciQueueService">The IUciQueueService to use. If not specified it is resolved at runtime.</param>
    /// <param name="scheduler">The Scheduler to use. If not specified RxApp.MainThreadScheduler is used.</param>
    public QueueCallViewModel(UciQueueCall uciQueueCall, IUciQueueService? uciQueueService = null, IScheduler? scheduler = null)
    {
        _uciQueueService = uciQueueService ?? Locator.Current.GetService<IUciQueueService>();
        UciQueueCallProxy = new UciQueueCallProxy(uciQueueCall);
        // The path runs through UciQueueCallProxy, so both a new proxy and a state change on it
        // emit. IsConnected is true only while the state equals Connected and false for every
        // other state.
        _isConnectedSubscribe = this.WhenAnyValue(x => x.UciQueueCallProxy.UciQueueCallState)
            .Select(uciQueueCallState => uciQueueCallState == UciQueueCallState.Connected)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.IsConnected);

        // Changes to the proxy's period are forwarded unchanged, so the view sees the elapsed time
        // the proxy reports.
        _periodSubscribe = this.WhenAnyValue(x => x.UciQueueCallProxy.Period)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.Period);

        CommandGrabCall = ReactiveCommand.CreateFromTask(GrabCallAsync);
    }

    private async Task GrabCallAsync()
    {
        // The account and call ids are read from the proxy when the command runs, not when it was
        // created. The second argument is always an empty string.
        await _uciQueueService.GrabQueueCallAsync(UciQueueCallProxy.QueueAccountId, string.Empty, UciQueueCallProxy.CallId);
    }

    protected override void Dispose(bool disposing)
    {
        // The flag lets repeated Dispose calls release resources only once, while base.Dispose is
        // still called every time.
        if (!_disposed)
        {
            if (disposing)
            {
                // Both subscriptions are released before the proxy they observe is disposed and
                // cleared.
                _isConnectedSubscribe?.Dispose();
                _periodSubscribe?.Dispose();
                CommandGrabCall?.Dispose();
                UciQueueCallProxy?.Dispose();
                UciQueueCallProxy = null;
            }
            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
