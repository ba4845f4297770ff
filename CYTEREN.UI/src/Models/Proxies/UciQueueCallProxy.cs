/*
 * Turns one queue call into bindable values. The constructor copies the current state and waiting
 * time. It then subscribes to the call's state changes and to a one-second timer, and both
 * recompute Period. Both subscriptions are held in one CompositeDisposable, so Dispose stops them
 * together.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Uci.IQueue;

namespace CYTEREN.UI.Models.Proxies;

/// <summary>
/// Bindable view over one queue call. The state follows the call's state changes; Period is the
/// time the caller has waited, or since connection the time connected, refreshed every second.
/// </summary>
public class UciQueueCallProxy : AbstractNotifyPropertyChanged, IDisposable
{
    private readonly UciQueueCall _uciQueueCall;
    private readonly IDisposable _cleanUp;

    /// <summary>
    /// These are copies: the call's state is only read from the call when it announces a change.
    /// </summary>
    private UciQueueCallState _uciQueueCallState;
    private TimeSpan _period;

    public UciQueueCallState UciQueueCallState
    {
        get => _uciQueueCallState;
        // SetAndRaise raises PropertyChanged only when the value really changes.
        set => SetAndRaise(ref _uciQueueCallState, value);
    }

    public TimeSpan Period
    {
        get => _period;
        set => SetAndRaise(ref _period, value);
    }

    public string CallId => _uciQueueCall.CallId;

    public int QueueAccountId => _uciQueueCall.QueueAccountId;

    public string Name => _uciQueueCall.Name;

    public string Number => _uciQueueCall.Number;

    public UciQueueCallProxy(UciQueueCall uciQueueCall)
    {
        _uciQueueCall = uciQueueCall;

        UciQueueCallState = uciQueueCall.UciQueueCallState;
        // Set before the subscriptions start, so bindings show values before the first tick or
        // state change.
        Period = GetPeriod();

        var stateRefresher = uciQueueCall.UciQueueCallStateChanged.Subscribe(state =>
        {
            UciQueueCallState = state;
            // Recomputed on a state change because the reference time switches from incoming to
            // connected time.
            Period = GetPeriod();
        });
        // Observable.Interval keeps firing until disposed, so a proxy that is never disposed keeps
        // its timer running.
        var periodRefresher = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(_ => Period = GetPeriod());

        _cleanUp = new CompositeDisposable(stateRefresher, periodRefresher);
    }

    private TimeSpan GetPeriod()
    {
        // A call that is Connected but has no ConnectedTime still counts from IncomingTime.
        var since = _uciQueueCall.UciQueueCallState == UciQueueCallState.Connected && _uciQueueCall.ConnectedTime.HasValue
            ? _uciQueueCall.ConnectedTime.Value
            : _uciQueueCall.IncomingTime;
        var period = DateTime.Now - since;

        // Floors to whole seconds, so the per-second timer raises about one change each second.
        // For example, 65.7 seconds since 10:00:00 becomes 00:01:05. A reference time in the
        // future gives zero.
        return period < TimeSpan.Zero ? TimeSpan.Zero : TimeSpan.FromSeconds(Math.Floor(period.TotalSeconds));
    }

    public void Dispose()
    {
        _cleanUp.Dispose();
    }
}
