/*
 * Polls Windows once per second, from construction until disposal, for whether a screen saver is
 * running, and publishes changes through replay subjects. The secure flag comes from
 * SystemParametersInfo with SpiGetscreensaversecure. It is read only at the moment a screen saver
 * starts, so it keeps its last value while none runs.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using CYTEREN.Utils;

namespace CYTEREN.UI.Utils;

public class ScreenSaverDetector : IDisposable
{
    private readonly ISubject<bool> _isScreenSaverRunningChanged = new ReplaySubject<bool>();

    private readonly ISubject<bool> _isScreenSaverSecureChanged = new ReplaySubject<bool>();

    private readonly Timer _timer;
    private bool _disposed;
    private bool _isScreenSaverRunning;
    private bool _isScreenSaverSecure;

    public ScreenSaverDetector()
    {
        // A due time of 0 runs the first check immediately on a thread-pool thread, and both
        // change events fire on that thread.
        _timer = new Timer(OnTimeout, null, 0, 1000);
    }

    public IObservable<bool> IsScreenSaverRunningChanged => _isScreenSaverRunningChanged.AsObservable();

    public bool IsScreenSaverRunning
    {
        get => _isScreenSaverRunning;
        private set
        {
            if (value == _isScreenSaverRunning)
            {
                return;
            }
            _isScreenSaverRunning = value;

            _isScreenSaverRunningChanged.OnNext(value);
        }
    }

    public IObservable<bool> IsScreenSaverSecureChanged => _isScreenSaverSecureChanged.AsObservable();

    public bool IsScreenSaverSecure
    {
        get => _isScreenSaverSecure;
        private set
        {
            if (value == _isScreenSaverSecure)
            {
                return;
            }
            _isScreenSaverSecure = value;

            _isScreenSaverSecureChanged.OnNext(value);
        }
    }

    private void OnTimeout(object? sender)
    {
        var lastState = IsScreenSaverRunning;

        // The setter publishes to IsScreenSaverRunningChanged before the secure flag is refreshed,
        // so those subscribers still see the previous secure value.
        IsScreenSaverRunning = IsScreensaverRunning();

        if (IsScreenSaverRunning == lastState)
        {
            return;
        }

        // When the screen saver stops, IsScreenSaverSecure is left as it was.
        if (!IsScreenSaverRunning)
        {
            return;
        }

        // screensaver started
        IsScreenSaverSecure = IsScreensaverSecure();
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

    // 114
    private static bool IsScreensaverRunning()
    {
        bool isRunning = false;
        // A failed SystemParametersInfo call counts as not running, whatever was written to
        // isRunning.
        return NativeUtils.SystemParametersInfo(NativeUtils.SpiGetscreensaverrunning, 0, ref isRunning, 0) && isRunning;
    }

    // 118
    private static bool IsScreensaverSecure()
    {
        bool isSecure = false;
        return NativeUtils.SystemParametersInfo(NativeUtils.SpiGetscreensaversecure, 0, ref isSecure, 0) && isSecure;
    }
}
