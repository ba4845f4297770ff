using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Microsoft.Win32;
using NLog;
using SolvaRia.Utils.Utils;

namespace CYTEREN.UI.Utils;

using Constants = SolvaRia.Utils.Utils.Constants;

/// <summary>
/// Combines sleep, console or remote connection, and logon state into one "session active" flag,
/// and tracks locking separately. Every state starts as true or unlocked.
/// </summary>
public class WindowsSessionDetector : IDisposable
{
    private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass(null);

    private readonly ISubject<bool> _windowsSessionActiveChanged = new ReplaySubject<bool>();

    private bool _disposed;
    private bool _windowsSessionActive = true;

    public WindowsSessionDetector()
    {
        SystemEvents.SessionSwitch += OnSessionSwitch;
        SystemEvents.SessionEnded += OnSessionEnded;
        // Subscribing here runs PowerStateDetector's static constructor, which registers the power
        // notifications.
        PowerStateDetector.PowerEvent += OnPowerEvent;
    }

    public IObservable<bool> WindowsSessionActiveChanged => _windowsSessionActiveChanged.AsObservable();

    /// <summary>
    /// Indicates whether the windows session is "active", by combining its computer running state
    /// (<see cref="ComputerRunning"/>), its console connected state (<see cref="ConsoleConnected"/>)
    /// and its windows logged on state (<see cref="WindowsLoggedOn"/>).
    /// Please see the private properties for details.
    /// </summary>
    public bool WindowsSessionActive
    {
        get => _windowsSessionActive;
        private set
        {
            if (value == _windowsSessionActive)
            {
                return;
            }

            _windowsSessionActive = value;

            _logger.Info($"Windows session active: {_windowsSessionActive}");

            _windowsSessionActiveChanged.OnNext(value);
        }
    }

    /// <summary>
    /// Used as "base" flag for computer running state. It is false, when the computer is "sleeping".
    /// </summary>
    private bool ComputerRunning
    {
        get => _computerRunning;
        set
        {
            if (value == _computerRunning)
            {
                return;
            }

            _computerRunning = value;
            _logger.Info($"Computer running: {_computerRunning}");

            SetCombinedWindowsSessionState();
        }
    }

    private bool _computerRunning = true;

    /// <summary>
    /// Indicates whether the windows session is "connected". This flag is false, when the "user switching" feature is
    /// used, i.e. when another user has been switched to (not logged on).
    /// </summary>
    private bool ConsoleConnected
    {
        get => _consoleConnected;
        set
        {
            if (value == _consoleConnected)
            {
                return;
            }

            _consoleConnected = value;
            _logger.Info($"Windows console connected: {_consoleConnected}");

            SetCombinedWindowsSessionState();
        }
    }

    private bool _consoleConnected = true;

    /// <summary>
    /// Indicates whether the session of this process belongs to the currently logged on windows user.
    /// This flag is false, when the user logged off.
    /// </summary>
    private bool WindowsLoggedOn
    {
        get => _windowsLoggedOn;
        set
        {
            if (value == _windowsLoggedOn)
            {
                return;
            }

            _windowsLoggedOn = value;
            _logger.Info($"Windows logged on: {_windowsLoggedOn}");

            SetCombinedWindowsSessionState();
        }
    }

    private bool _windowsLoggedOn = true;

    private void SetCombinedWindowsSessionState()
    {
        _logger.Trace($"ComputerRunning: {ComputerRunning}; ConsoleConnected: {ConsoleConnected}; WindowsLoggedOn: {WindowsLoggedOn}");
        // Active only when all three parts are true; any one of them going false makes the session
        // inactive.
        WindowsSessionActive = ComputerRunning && ConsoleConnected && WindowsLoggedOn;
        _logger.Trace($"--> WindowsSessionActive: {WindowsSessionActive}");
    }

    /// <summary>
    /// Locking is reported on its own and has no effect on WindowsSessionActive.
    /// </summary>
    private readonly ISubject<bool> _windowsSessionLockedChanged = new ReplaySubject<bool>();

    private bool _windowsSessionLocked;

    public IObservable<bool> WindowsSessionLockedChanged => _windowsSessionLockedChanged.AsObservable();

    /// <summary>
    /// Indicates whether the "computer" has been locked by the windows session (win + L),
    /// i.e. the session is the currently active windows session.
    /// </summary>
    public bool WindowsSessionLocked
    {
        get => _windowsSessionLocked;
        private set
        {
            if (value == _windowsSessionLocked)
            {
                return;
            }

            _windowsSessionLocked = value;

            _logger.Info($"Windows session locked: {_windowsSessionLocked}");

            _windowsSessionLockedChanged.OnNext(value);
        }
    }

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;

        // SystemEvents holds static events; without unsubscribing, this instance would stay alive
        // and keep receiving them.
        SystemEvents.SessionSwitch -= OnSessionSwitch;
        SystemEvents.SessionEnded -= OnSessionEnded;
        PowerStateDetector.PowerEvent -= OnPowerEvent;
    }

    private void OnPowerEvent(int powerEvent)
    {
        switch (powerEvent)
        {
            case Constants.PbtApmresumesuspend:
                _logger.Debug("Power resume");
                // Only resume initiated by the user sets running; an automatic resume leaves the
                // computer marked as sleeping.
                ComputerRunning = true;
                break;
            case Constants.PbtApmsuspend:
                _logger.Debug("Power suspend");
                ComputerRunning = false;
                break;
            case Constants.PbtApmpowerstatuschange: // power source AC / DC or battery percentage change
            case Constants.PbtApmresumeautomatic: // resume due to some event, i.e. mouse move, remote control
                break;
        }
    }

    private void OnSessionSwitch(object sender, SessionSwitchEventArgs eventArgs)
    {
        _logger.Trace($"Reason: {eventArgs.Reason}");
        switch (eventArgs.Reason)
        {
            case SessionSwitchReason.ConsoleConnect:
                _logger.Trace("ConsoleConnect");
                ConsoleConnected = true;
                break;
            // Remote connect and disconnect are treated the same as console connect and
            // disconnect.
            case SessionSwitchReason.RemoteConnect:
                _logger.Trace("RemoteConnect");
                ConsoleConnected = true;
                break;
            case SessionSwitchReason.ConsoleDisconnect:
                _logger.Trace("ConsoleDisconnect");
                ConsoleConnected = false;
                break;
            case SessionSwitchReason.RemoteDisconnect:
                _logger.Trace("RemoteDisconnect");
                ConsoleConnected = false;
                break;
            case SessionSwitchReason.SessionLogon:
                _logger.Trace("SessionLogon");
                WindowsLoggedOn = true;
                break;
            case SessionSwitchReason.SessionLogoff:
                _logger.Trace("SessionLogoff");
                WindowsLoggedOn = false;
                break;
            case SessionSwitchReason.SessionLock:
                _logger.Trace("SessionLock");
                WindowsSessionLocked = true;
                break;
            case SessionSwitchReason.SessionUnlock:
                _logger.Trace("SessionUnlock");
                WindowsSessionLocked = false;
                break;
        }
    }

    private void OnSessionEnded(object sender, SessionEndedEventArgs eventArgs)
    {
        _logger.Trace($"Reason: {eventArgs.Reason}");
        switch (eventArgs.Reason)
        {
            // Logoff and shutdown are never reset here; after one of them, only a SessionLogon or
            // a power resume makes the session active again.
            case SessionEndReasons.Logoff:
                WindowsLoggedOn = false;
                break;
            case SessionEndReasons.SystemShutdown:
                ComputerRunning = false;
                break;
        }
    }
}
