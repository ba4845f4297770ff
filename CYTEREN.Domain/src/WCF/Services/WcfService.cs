/*
 * StartWcfService forwards the api's connection flag into IsOutlookConnectedChanged, opens a
 * net.tcp host for the api and records its address; StopWcfService undoes these steps and runs
 * first on every start, so at most one host runs. The two lookups ask the add-in's contact
 * provider on the thread pool and turn a missing provider, a cancel or a failure into null.
 */
using System.Net;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using CoreWCF;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Wcf;
using CYTEREN.Domain.WCF.Models;
using CYTEREN.Domain.WCF.Services.Interfaces;
using CYTEREN.Domain.WCF.Wcf;
using CYTEREN.Utils;

namespace CYTEREN.Domain.WCF.Services;

/// <summary>
/// Hosts the WcfConnectionApi for other programs on a free TCP port of this machine, writes its
/// address and whether it runs to the registry, where the Outlook add-in finds it, and asks the
/// connected add-in for contacts.
/// </summary>
public class WcfService : IWcfService
{
    private const string ServicePath = "CyterenWcfConnectionApi";

    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private readonly BehaviorSubject<bool> _isOutlookConnected = new(false);
    private WcfConnectionApi? _wcfConnectionApi;
    private IDisposable? _isConnectedSubscription;
    private ServiceHost? _serviceHost;
    private string? _tcpBindingUri;

    public IObservable<bool> IsOutlookConnectedChanged => _isOutlookConnected.AsObservable();

    /// <summary>
    /// A running host is stopped first. Failures are logged; the client then runs without it.
    /// </summary>
    public void StartWcfService(WcfConnectionApi wcfConnectionApi)
    {
        StopWcfService();
        try
        {
            _wcfConnectionApi = wcfConnectionApi;
            _isConnectedSubscription = wcfConnectionApi.IsConnectedChanged.Subscribe(_isOutlookConnected.OnNext);

            var baseAddress = new Uri($"net.tcp://localhost:{GetFreeTcpPort()}/{ServicePath}/");
            _serviceHost = new ServiceHost(wcfConnectionApi, baseAddress);
            // The empty relative address puts the endpoint at the base address itself, the address
            // written to the registry.
            _serviceHost.AddServiceEndpoint(typeof(IWcfConnectionApi), new NetTcpBinding(), string.Empty);
            _serviceHost.Open();

            // Set only after Open succeeded, so a failed start writes nothing to the registry and
            // StopWcfService has no address to mark as stopped.
            _tcpBindingUri = baseAddress.ToString();
            RegistryUtils.WriteWcfTcpBinding(_tcpBindingUri, true);
            Logger.Info($"WCF service runs at {_tcpBindingUri}");
        }
        catch (Exception e)
        {
            Logger.Error(e, "Starting the WCF service failed");
        }
    }

    public void StopWcfService()
    {
        _isConnectedSubscription?.Dispose();
        _isConnectedSubscription = null;
        _wcfConnectionApi?.Disconnect();
        _wcfConnectionApi = null;

        try
        {
            // A failing close is only logged; the host is dropped anyway and the registry is still
            // updated.
            _serviceHost?.Close();
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }

        _serviceHost = null;
        if (_tcpBindingUri != null)
        {
            RegistryUtils.WriteWcfTcpBinding(_tcpBindingUri, false);
            _tcpBindingUri = null;
        }

        if (_isOutlookConnected.Value)
        {
            _isOutlookConnected.OnNext(false);
        }
    }

    public async Task<List<WcfResolvedContact>> FindContactsByNameAsync(string name, CancellationToken cancellationToken)
    {
        // Read once into a local, so a concurrent stop that clears _wcfConnectionApi does not
        // affect this lookup.
        var contactProvider = _wcfConnectionApi?.ContactProvider;
        if (contactProvider == null)
        {
            return null;
        }

        try
        {
            // The token only keeps the work from starting once canceled; a lookup that is already
            // running finishes and its result is returned.
            return await Task.Run(() => contactProvider.FindContactsByName(name), cancellationToken);
        }
        catch (OperationCanceledException)
        {
            return null;
        }
        catch (Exception e)
        {
            Logger.Error(e, $"Finding the Outlook contacts named '{name}' failed");
            return null;
        }
    }

    public async Task<string> ResolveNumberToNameAsync(string phoneNumber)
    {
        var contactProvider = _wcfConnectionApi?.ContactProvider;
        if (contactProvider == null || string.IsNullOrEmpty(phoneNumber))
        {
            return null;
        }

        try
        {
            var name = await Task.Run(() => contactProvider.ResolveNumberToName(phoneNumber));
            return string.IsNullOrEmpty(name) ? null : name;
        }
        catch (Exception e)
        {
            Logger.Error(e, $"Resolving the number {phoneNumber} in Outlook failed");
            return null;
        }
    }

    private static int GetFreeTcpPort()
    {
        // Port 0 lets the operating system pick a free loopback port; the listener is stopped
        // right away so the host can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }
        finally
        {
            listener.Stop();
        }
    }
}
