using System.Net;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using NLog;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Rest.Interfaces;

namespace CYTEREN.Domain.Services.Rest;

/// <summary>
/// Logs in to the phone server's REST interface with the account of the UCI login, which it takes
/// from the XmppConfigurationEvent after each UCI login. The REST interface is at
/// http(s)://host[:web port]/rest: the host as typed (without a scheme http), the port from
/// ManualWebPortOverride when it is set. The login sets base path and token on the shared
/// Configuration.Default that the REST services send with, and each change of the REST connection
/// is published as RestConnectionStateEvent. At logout the token is dropped.
/// </summary>
public class RestLoginService : IRestLoginService, IEventReceiver
{
    private const string RestPath = "rest";

    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private readonly IEventService? _eventService;
    private readonly SemaphoreSlim _loginLock = new(1, 1);
    private ConnectionSettings? _connectionSettings;
    private string? _token;
    private bool _restConnected;

    public List<EventTypeFilter> EventTypeFilters { get; } = [EventTypeFilter.InternalEvents];

    public List<EventType> EventTypes { get; } = [EventType.XmppConfigurationEvent];

    public RestLoginService(IEventService? eventService = null)
    {
        _eventService = eventService ?? Locator.Current.GetService<IEventService>();
        _eventService?.Register(this);
    }

    public Task OnEventReceived(EventBase eventBase)
    {
        if (eventBase is XmppConfigurationEvent xmppConfigurationEvent)
        {
            _connectionSettings = xmppConfigurationEvent.Configuration;
            _token = null;
            // The login runs beside the event queue, so a slow server does not hold other events.
            _ = LoginInBackgroundAsync();
        }

        return Task.CompletedTask;
    }

    public void CleanUpData(bool userChanged)
    {
        _connectionSettings = null;
        _token = null;
        Configuration.Default.AccessToken = null;
        PublishRestConnectionState(false);
    }

    /// <summary>
    /// Logs in first when there is no token yet; throws when no UCI login gave the account or the
    /// server refused the login.
    /// </summary>
    public async Task<string> GetAuthTokenAsync()
    {
        await _loginLock.WaitAsync();
        try
        {
            if (_token != null)
            {
                return _token;
            }

            var connectionSettings = _connectionSettings
                                     ?? throw new InvalidOperationException("There is no login to the phone server.");
            var configuration = Configuration.Default;
            configuration.BasePath = GetBasePath(connectionSettings);
            configuration.AccessToken = null;

            string token;
            try
            {
                var password = new NetworkCredential(string.Empty, connectionSettings.Password).Password;
                var loginResponse = await new LoginApi(configuration).LoginAsync(new LoginRequest(connectionSettings.LoginId, password));
                token = string.IsNullOrEmpty(loginResponse?.Token)
                            ? throw new ApiException(401, "The REST login gave no token.")
                            : loginResponse.Token;
            }
            catch (Exception)
            {
                PublishRestConnectionState(false);
                throw;
            }

            // A login of another account in the meantime makes this token stale.
            if (!ReferenceEquals(connectionSettings, _connectionSettings))
            {
                throw new InvalidOperationException("The login changed during the REST login.");
            }

            Logger.Info($"REST login to {configuration.BasePath} as {connectionSettings.LoginId}");
            _token = token;
            configuration.AccessToken = token;
            PublishRestConnectionState(true);
            return token;
        }
        finally
        {
            _loginLock.Release();
        }
    }

    /// <summary>
    /// "pbx.example.com" with web port "8443" gives "http://pbx.example.com:8443/rest".
    /// </summary>
    private static string GetBasePath(ConnectionSettings connectionSettings)
    {
        var networkHost = (connectionSettings.NetworkHost ?? string.Empty).Trim();
        var uriBuilder = new UriBuilder(networkHost.Contains("://", StringComparison.Ordinal) ? networkHost : "http://" + networkHost);
        if (int.TryParse(connectionSettings.ManualWebPortOverride, out var webPort))
        {
            uriBuilder.Port = webPort;
        }

        uriBuilder.Path = uriBuilder.Path.TrimEnd('/') + "/" + RestPath;
        return uriBuilder.Uri.ToString().TrimEnd('/');
    }

    private async Task LoginInBackgroundAsync()
    {
        try
        {
            await GetAuthTokenAsync();
        }
        catch (Exception e)
        {
            Logger.Error(e, "REST login failed");
        }
    }

    private void PublishRestConnectionState(bool restConnected)
    {
        if (_restConnected == restConnected)
        {
            return;
        }

        _restConnected = restConnected;
        _eventService?.Enqueue(new RestConnectionStateEvent { RestConnected = restConnected });
    }
}
