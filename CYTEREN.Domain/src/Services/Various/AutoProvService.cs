/*
 * Every DNS domain of the computer is tried against every DNS server in turn, and detection stops
 * at the first answer that has an SRV record. That result is pushed to AutoProvInfoChanged. A
 * detection that finds nothing pushes nothing, so subscribers keep the previous value, null at
 * first. One time limit covers the whole detection, and each query also has the same limit.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DnsClient;
using DnsClient.Protocol;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Various;
using CYTEREN.Domain.Services.Various.Interfaces;

namespace CYTEREN.Domain.Services.Various;

/// <summary>
/// Detects the phone server the way an XMPP client finds its server (RFC 6120, 3.2.1): the phone
/// server speaks XMPP, so the DNS SRV record _xmpp-client._tcp of the computer's DNS domain names
/// it. The record is asked of the DNS servers of the network interfaces that are up; of its targets
/// the one with the lowest priority and then the highest weight is taken.
/// </summary>
public class AutoProvService : IAutoProvService
{
    /// <summary>
    /// Prefixed to each domain, e.g. office.local gives _xmpp-client._tcp.office.local.
    /// </summary>
    private const string ServiceName = "_xmpp-client._tcp.";
    /// <summary>
    /// Used both as the limit for the whole detection and as each query's own timeout.
    /// </summary>
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(3);

    private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
    /// <summary>
    /// Starts at null, so a new subscriber gets a value at once.
    /// </summary>
    private readonly BehaviorSubject<AutoProvInfo?> _autoProvInfoChanged = new(null);

    public IObservable<AutoProvInfo?> AutoProvInfoChanged => _autoProvInfoChanged.AsObservable();

    public async Task DetectServerAsync()
    {
        var domains = GetDnsDomains();
        var dnsServers = GetDnsServers();
        if (domains.Count == 0 || dnsServers.Count == 0)
        {
            _logger.Info("No DNS domain or server to detect the phone server with");
            return;
        }

        // One token serves all queries: after three seconds the running query is cancelled and
        // detection ends.
        using var cancellationTokenSource = new CancellationTokenSource(Timeout);
        foreach (var domain in domains)
        {
            foreach (var dnsServer in dnsServers)
            {
                try
                {
                    var autoProvInfo = await QueryAsync(dnsServer, ServiceName + domain, cancellationTokenSource.Token);
                    if (autoProvInfo == null)
                    {
                        // No SRV answer from this server, so the next server is asked.
                        continue;
                    }

                    _logger.Info($"Phone server {autoProvInfo.HostAddress}:{autoProvInfo.Port} of {domain} from {dnsServer}");
                    _autoProvInfoChanged.OnNext(autoProvInfo);
                    return;
                }
                catch (OperationCanceledException)
                {
                    _logger.Info("Phone server detection timed out");
                    return;
                }
                catch (Exception e)
                {
                    // Other failures, such as an unreachable server, move on to the next server.
                    _logger.Warn(e, $"DNS query to {dnsServer} failed");
                }
            }
        }

        _logger.Info("No phone server detected");
    }

    private static List<string> GetDnsDomains()
    {
        // The global domain name comes first, then the suffixes of the interfaces.
        var domains = new List<string> { IPGlobalProperties.GetIPGlobalProperties().DomainName };
        domains.AddRange(GetUpInterfaces().Select(networkInterface => networkInterface.GetIPProperties().DnsSuffix));
        // Blank names are dropped and outer dots trimmed before duplicates merge, so office.local.
        // and office.local are asked only once.
        return domains.Where(domain => !string.IsNullOrWhiteSpace(domain)).Select(domain => domain.Trim('.')).Distinct().ToList();
    }

    private static List<IPAddress> GetDnsServers()
    {
        // Only IPv4 and IPv6 addresses are kept, and each address is asked once.
        return GetUpInterfaces().SelectMany(networkInterface => networkInterface.GetIPProperties().DnsAddresses)
                                .Where(address => address.AddressFamily is AddressFamily.InterNetwork or AddressFamily.InterNetworkV6)
                                .Distinct()
                                .ToList();
    }

    private static IEnumerable<NetworkInterface> GetUpInterfaces()
    {
        // Interfaces that are not up, and loopback, are skipped.
        return NetworkInterface.GetAllNetworkInterfaces()
                               .Where(networkInterface => networkInterface.OperationalStatus == OperationalStatus.Up
                                                          && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback);
    }

    private static async Task<AutoProvInfo?> QueryAsync(IPAddress dnsServer, string name, CancellationToken cancellationToken)
    {
        // A new client per server, with the cache off, so each detection asks the server again.
        var lookupClient = new LookupClient(new LookupClientOptions(dnsServer) { Timeout = Timeout, UseCache = false });
        var response = await lookupClient.QueryAsync(name, QueryType.SRV, cancellationToken: cancellationToken);
        // Example with (priority, weight): (10, 5), (10, 20) and (20, 50) pick (10, 20); no SRV
        // records give null.
        var best = response.Answers.SrvRecords()
                           .OrderBy(record => record.Priority)
                           .ThenByDescending(record => record.Weight)
                           .FirstOrDefault();
        // The trailing dot of the target name is removed.
        return best == null ? null : new AutoProvInfo(best.Target.Value.TrimEnd('.'), best.Port);
    }
}
