/*
 * Login checks the settings on the caller's thread and throws there, then queues ConnectAsync.
 * Logout and the client's connection state reports are queued too, so they take effect in the
 * order they arrived. After a successful connect the proxy is stored, and OnConnected then reads
 * the server version and permissions, subscribes to system events and publishes LoggedIn. The
 * proxy field marks the session: while it is null, GetRequests returns null and SubscribeEvents
 * returns false.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.v30.client;
using de.cyteren.integration.uci.v30.client.transport.xmpp;
using IKVM.Runtime;
using NLog;
using SolvaRia.CallControl.java.uci.client;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Utils;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// Logs in to the phone server's UCI through the Java client (UciProxyFactory with the XMPP
/// transport on the UCI port) and keeps the connection: server version, permissions and
/// connection state. Login and logout run one after the other on the queue; each result is
/// published as UciConnectionStateEvent. After a login the connection settings are handed on as
/// XmppConfigurationEvent, so the chat logs in with the same account.
/// </summary>
public class UciConnectionService : AsyncQueue<Func<Task>>, IUciConnectionService, UciConnectionEvents, UciSystemEvents
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private readonly IEventService? _eventService;
    /// <summary>
    /// Starts at LoggedOut and holds the latest state, so ConnectionState can be read at any time
    /// and a waiter sees a state that was reached before it subscribed.
    /// </summary>
    private readonly BehaviorSubject<UciConnectionState> _connectionState = new(UciConnectionState.ConnectionStateLoggedOut);
    /// <summary>
    /// Only pushed when the value changes, so IsUciConnectedChanged subscribers get no repeats,
    /// while the state subject gets every publish.
    /// </summary>
    private readonly BehaviorSubject<bool> _isUciConnected = new(false);
    /// <summary>
    /// Maps each permission name to its enabled flag. It is refilled on each login, patched by
    /// permission change events and emptied on logout.
    /// </summary>
    private readonly ConcurrentDictionary<string, bool> _permissions = new();
    /// <summary>
    /// Set when a login attempt starts and cleared when it fails or on logout, so SoftPhoneEnabled
    /// and IsActiveDirectoryLogin read false outside a session.
    /// </summary>
    private ConnectionSettings? _connectionSettings;
    private UciProxy? _uciProxy;

    public UciConnectionState ConnectionState => _connectionState.Value;

    public IObservable<bool> IsUciConnectedChanged => _isUciConnected.AsObservable();

    public Version? ServerVersion { get; private set; }

    public bool SoftPhoneEnabled => _connectionSettings?.UseSoftPhone ?? false;

    public bool IsActiveDirectoryLogin => _connectionSettings?.IsActiveDirectoryLogin ?? false;

    public UciConnectionService(IEventService? eventService = null)
    {
        _eventService = eventService ?? Locator.Current.GetService<IEventService>();
        BeginQueueing();
    }

    protected override async Task HandleQueuedObjectAsync(Func<Task> queuedObject)
    {
        // The item is awaited to its end, so the next login or logout in the queue does not start
        // while this one is still running.
        await queuedObject();
    }

    /// <summary>
    /// Throws ArgumentException when the settings are missing, the port is outside 0 to 65535 or
    /// the host or the login id is empty.
    /// </summary>
    public static void ValidateConnectionSettings(ConnectionSettings? connectionSettings)
    {
        if (connectionSettings == null)
        {
            throw new ArgumentException("The connection settings are missing.", nameof(connectionSettings));
        }

        if (connectionSettings.UciPort is < IPEndPoint.MinPort or > IPEndPoint.MaxPort)
        {
            throw new ArgumentException($"The UCI port {connectionSettings.UciPort} is out of range.", nameof(connectionSettings));
        }

        if (string.IsNullOrEmpty(connectionSettings.NetworkHost))
        {
            throw new ArgumentException("The network host is missing.", nameof(connectionSettings));
        }

        if (string.IsNullOrEmpty(connectionSettings.LoginId))
        {
            throw new ArgumentException("The login id is missing.", nameof(connectionSettings));
        }
    }

    /// <summary>
    /// Reads the first four dot-separated numbers; parts after them are ignored. Fewer than four
    /// numbers give null.
    /// </summary>
    public static Version? ParseServerVersion(string? serverVersion)
    {
        var parts = serverVersion?.Split('.');
        if (parts == null || parts.Length < 4)
        {
            return null;
        }

        var numbers = new int[4];
        for (var i = 0; i < numbers.Length; i++)
        {
            // NumberStyles.None allows digits only, so a sign, a space or an empty part makes the
            // whole version null.
            if (!int.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out numbers[i]))
            {
                return null;
            }
        }

        return new Version(numbers[0], numbers[1], numbers[2], numbers[3]);
    }

    public void Login(ConnectionSettings connectionSettings)
    {
        // Checked before queuing, so bad settings throw to the caller instead of becoming a failed
        // state event.
        ValidateConnectionSettings(connectionSettings);
        Enqueue(() => ConnectAsync(connectionSettings));
    }

    public void Logout(bool notifyUciServer)
    {
        Enqueue(() => DisconnectAsync(notifyUciServer));
    }

    public async Task<bool> WaitForUciConnectionState(UciConnectionState connectionState, TimeSpan timeout)
    {
        try
        {
            // The subject replays its current value, so a state that already holds ends the wait
            // at once; otherwise the first later match ends it.
            await _connectionState.FirstAsync(state => state == connectionState).Timeout(timeout);
            return true;
        }
        catch (TimeoutException)
        {
            return false;
        }
    }

    public bool IsPermissionGranted(string permission)
    {
        return _permissions.TryGetValue(permission, out var enabled) && enabled;
    }

    public TRequests? GetRequests<TRequests>() where TRequests : class
    {
        try
        {
            // Null when there is no session, when the client returns no object of that type, or
            // when the client throws.
            return _uciProxy?.getRequests(ClassLiteral<TRequests>.Value) as TRequests;
        }
        catch (Exception e)
        {
            Logger.Error(e, $"No requests {typeof(TRequests).Name}");
            return null;
        }
    }

    public bool SubscribeEvents<TEvents>(TEvents listener) where TEvents : class
    {
        try
        {
            return _uciProxy?.subscribeEvents(listener, ClassLiteral<TEvents>.Value) ?? false;
        }
        catch (Exception e)
        {
            Logger.Error(e, $"Subscribing {typeof(TEvents).Name} failed");
            return false;
        }
    }

    public void UnsubscribeEvents<TEvents>(TEvents listener) where TEvents : class
    {
        try
        {
            _uciProxy?.unsubscibeEvents(listener, ClassLiteral<TEvents>.Value);
        }
        catch (Exception e)
        {
            Logger.Error(e, $"Unsubscribing {typeof(TEvents).Name} failed");
        }
    }

    private async Task ConnectAsync(ConnectionSettings connectionSettings)
    {
        // A new login replaces the running one.
        if (_uciProxy != null)
        {
            // Runs inside the queued item, so the old session is fully torn down, which publishes
            // LoggedOut and calls CleanUpData, before the new connect starts.
            await DisconnectAsync(true);
        }

        await Task.Run(() =>
        {
            Logger.Info($"Host: {connectionSettings.NetworkHost}:{connectionSettings.UciPort}, loginID: {connectionSettings.LoginId}");
            // Stored before connecting because OnConnected and LoadPermissions read the login id
            // and settings from the field.
            _connectionSettings = connectionSettings;
            UciProxy? uciProxy = null;
            try
            {
                var password = PasswordEncryption.GetXmppSecret(connectionSettings.LoginId, connectionSettings.Password,
                                                                connectionSettings.IsActiveDirectoryLogin);
                var transportFactory = new XmppUcpTransportFactory(connectionSettings.NetworkHost, connectionSettings.NetworkHost,
                                                                   connectionSettings.UciPort, true);
                uciProxy = UciProxyFactory.createWithTransportFactory(transportFactory)
                                          .createUciProxy(connectionSettings.LoginId, password);
                // A blocking call, which is why the whole connect runs in Task.Run. On failure the
                // local proxy still holds the client for the disconnect below.
                uciProxy.connect();
                uciProxy.addConnectionEventListener(this);
                // Assigned before OnConnected, because its GetRequests call reads the field.
                _uciProxy = uciProxy;
                OnConnected();
            }
            catch (Exception e)
            {
                Logger.Error(e, "UCI login failed");
                // A failed connect leaves the client's reconnect timer running; disconnect stops it.
                TryDisconnect(uciProxy);
                _connectionSettings = null;
                // The client's own failure code is mapped; any other exception counts as
                // BadGateway.
                var errorCode = e is UcpConnectionFailedException failed
                                    ? UciConnectionErrorCodes.FromUcpConnectionFailedCode(failed.getCode())
                                    : UciConnectionErrorCodes.BadGateway;
                // Only LoginFailed and Unauthorized count as an authentication failure; every
                // other code, BadGateway included, gives the plain failed state.
                var state = errorCode is UciConnectionErrorCodes.LoginFailed or UciConnectionErrorCodes.Unauthorized
                                ? UciConnectionState.ConnectionStateFailedAuthentication
                                : UciConnectionState.ConnectionStateFailed;
                PublishConnectionState(state, false, errorCode, e.Message);
            }
        });
    }

    private void OnConnected()
    {
        var systemRequests = GetRequests<UciSystemRequests>();
        try
        {
            // A failing version or permission query is logged but does not stop the login: events
            // are still subscribed and LoggedIn is still published.
            ServerVersion = ParseServerVersion(systemRequests?.getServerVersion());
            Logger.Info($"Server version: {ServerVersion}");
            LoadPermissions(systemRequests);
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }

        SubscribeEvents<UciSystemEvents>(this);
        PublishConnectionState(UciConnectionState.ConnectionStateLoggedIn, true);
        _eventService?.Enqueue(new XmppConfigurationEvent(_connectionSettings!));
    }

    private void LoadPermissions(UciSystemRequests? systemRequests)
    {
        // Cleared first so that permissions of an earlier session cannot survive into this one.
        _permissions.Clear();
        var permissions = systemRequests?.getPermissions(_connectionSettings?.LoginId);
        // A null list gives zero rounds and so an empty permission set; items that are not a
        // PermissionSetting are skipped.
        for (var i = 0; i < (permissions?.size() ?? 0); i++)
        {
            if (permissions!.get(i) is PermissionSetting permission)
            {
                _permissions[permission.getName()] = permission.isEnabled();
            }
        }
    }

    private async Task DisconnectAsync(bool notifyUciServer)
    {
        var uciProxy = _uciProxy;
        // The field is cleared before any awaiting, so other threads calling GetRequests or
        // SubscribeEvents already see no session during the teardown, and later connection reports
        // are ignored.
        _uciProxy = null;
        if (uciProxy != null)
        {
            await Task.Run(() =>
            {
                try
                {
                    uciProxy.removeConnectionEventListener(this);
                    uciProxy.unsubscibeEvents(this, ClassLiteral<UciSystemEvents>.Value);
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }

                if (notifyUciServer)
                {
                    TryDisconnect(uciProxy);
                }
            });
        }

        // This reset runs even when no proxy existed, so a logout while logged out still publishes
        // LoggedOut and still calls CleanUpData.
        _connectionSettings = null;
        ServerVersion = null;
        _permissions.Clear();
        PublishConnectionState(UciConnectionState.ConnectionStateLoggedOut, false, isManualLogout: true);

        if (_eventService != null)
        {
            await _eventService.CleanUpData(true);
        }
    }

    private static void TryDisconnect(UciProxy? uciProxy)
    {
        try
        {
            // Errors are only logged, so a failing disconnect never stops the rest of a logout or
            // the failure report of a login.
            uciProxy?.disconnect();
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    private void PublishConnectionState(UciConnectionState connectionState, bool uciConnected, int errorCode = 0,
        string? errorMessage = null, bool isManualLogout = false)
    {
        Logger.Info($"{connectionState}, connected: {uciConnected}, error: {errorCode} {errorMessage}");
        _connectionState.OnNext(connectionState);
        if (_isUciConnected.Value != uciConnected)
        {
            _isUciConnected.OnNext(uciConnected);
        }

        _eventService?.Enqueue(new UciConnectionStateEvent
        {
            ConnectionState = connectionState,
            UciConnected = uciConnected,
            ErrorCode = errorCode,
            ErrorMessage = errorMessage,
            IsManualLogout = isManualLogout
        });
    }

    #region UciConnectionEvents

    /// <summary>
    /// The client reports a lost connection and, after its own reconnect, the connection again.
    /// </summary>
    public void receiveConnectionState(bool connEstablished)
    {
        // Queued, so the report is judged against the state left by any login or logout that was
        // queued before it.
        Enqueue(() =>
        {
            // For example, a second lost-connection report while already failed, or any report
            // after logout, changes nothing.
            if (_uciProxy == null || connEstablished == _isUciConnected.Value)
            {
                return Task.CompletedTask;
            }

            // A lost connection gives the plain failed state, not logged out. A restored one gives
            // LoggedIn again without a new OnConnected.
            PublishConnectionState(connEstablished ? UciConnectionState.ConnectionStateLoggedIn : UciConnectionState.ConnectionStateFailed,
                                   connEstablished);
            return Task.CompletedTask;
        });
    }

    public void receiveConnectionError(UcpConnectionFailedException conErr)
    {
        Logger.Warn(conErr, $"Connection error {conErr?.getCode()}");
    }

    #endregion

    #region UciSystemEvents

    public void receiveGlobalLineConfigChange(GlobalLineConfiguration configuration)
    {
        Logger.Debug($"Global line configuration: {configuration}");
    }

    public void receivePermissionsChange(PermissionSetting permissions)
    {
        // A null change, or one without a name, is ignored because it cannot be keyed.
        if (permissions?.getName() == null)
        {
            return;
        }

        Logger.Debug($"Permission {permissions.getName()}: {permissions.isEnabled()}");
        _permissions[permissions.getName()] = permissions.isEnabled();
    }

    #endregion
}
