/*
 * Reports whether the user has gone without input for longer than a configured number of seconds.
 * A positive IdleTimeSeconds starts a timer that polls once per second. Each tick compares the
 * time since the last input event, taken from GetLastInputInfo and GetTickCount, with the
 * threshold. IsIdle publishes to IsIdleChanged only when its value flips, and the replay subject
 * repeats earlier values to late subscribers.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.InteropServices;
using System.Threading;
using CYTEREN.Utils;

namespace CYTEREN.UI.Utils;

public class IdleStateDetector : IDisposable
{
    private readonly ISubject<bool> _isIdleChanged = new ReplaySubject<bool>();

    private readonly Timer _timer;
    private bool _disposed;
    private int _configuredIdleTimeSeconds;
    private uint _configuredIdleMilliseconds;

    private bool _isIdle;

    public IdleStateDetector()
    {
        // The timer is created stopped, and polling starts only once IdleTimeSeconds gets a
        // positive value.
        _timer = new Timer(OnTimeout, null, Timeout.Infinite, Timeout.Infinite);

        IsIdle = false;
    }

    public IObservable<bool> IsIdleChanged => _isIdleChanged.AsObservable();

    public bool IsIdle
    {
        get => _isIdle;
        private set
        {
            if (value == _isIdle)
            {
                return;
            }
            _isIdle = value;

            _isIdleChanged.OnNext(value);
        }
    }

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }
        _disposed = true;

        _timer.Change(Timeout.Infinite, Timeout.Infinite);
        _timer.Dispose();
    }

    private void OnTimeout(object? sender)
    {
        var ticks = GetIdleMilliseconds();

        // A zero threshold never reports idle. Example: 300 seconds gives 300000, so IsIdle turns
        // true on the first tick after more than five minutes without input. This runs on a timer
        // thread, so IsIdleChanged fires there.
        bool isIdle = _configuredIdleMilliseconds != 0 && ticks > _configuredIdleMilliseconds;

        IsIdle = isIdle;
    }

    public int IdleTimeSeconds
    {
        get => _configuredIdleTimeSeconds;
        set
        {
            if (value == _configuredIdleTimeSeconds)
            {
                return;
            }

            // Negative values are ignored, and the previous threshold stays active.
            if (value < 0)
            {
                return;
            }

            _configuredIdleTimeSeconds = value;

            if (_configuredIdleTimeSeconds == 0)
            {
                _configuredIdleMilliseconds = 0;
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
                IsIdle = false;
                return;
            }
            // Monitor for idle states

            _configuredIdleMilliseconds =  (uint)(_configuredIdleTimeSeconds * 1000);

            // A new threshold starts again from not idle, and the first check comes one second
            // later.
            IsIdle = false;

            // check once per second
            _timer.Change(1000, 1000);
        }
    }


    private static uint GetIdleMilliseconds()
    {
        var inputInfo = new NativeUtils.LastInputInfo();
        inputInfo.CbSize = (uint)Marshal.SizeOf(inputInfo);
        var currentTickCount = NativeUtils.GetTickCount();

        if (!NativeUtils.GetLastInputInfo(ref inputInfo))
        {
            return 0;
        }

        // A failed call, or a last-input time ahead of the current tick count, yields 0, which
        // OnTimeout treats as not idle.
        if (inputInfo.DwTime > currentTickCount)
        {
            return 0;
        }

        return currentTickCount - inputInfo.DwTime;
    }
}
