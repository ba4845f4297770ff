using System.Buffers.Binary;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text;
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
    private const string ServiceName = "_xmpp-client._tcp.";
    private const ushort SrvType = 33;
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(3);

    private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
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
                    _logger.Warn(e, $"DNS query to {dnsServer} failed");
                }
            }
        }

        _logger.Info("No phone server detected");
    }

    private static List<string> GetDnsDomains()
    {
        var domains = new List<string> { IPGlobalProperties.GetIPGlobalProperties().DomainName };
        domains.AddRange(GetUpInterfaces().Select(networkInterface => networkInterface.GetIPProperties().DnsSuffix));
        return domains.Where(domain => !string.IsNullOrWhiteSpace(domain)).Select(domain => domain.Trim('.')).Distinct().ToList();
    }

    private static List<IPAddress> GetDnsServers()
    {
        return GetUpInterfaces().SelectMany(networkInterface => networkInterface.GetIPProperties().DnsAddresses)
                                .Where(address => address.AddressFamily is AddressFamily.InterNetwork or AddressFamily.InterNetworkV6)
                                .Distinct()
                                .ToList();
    }

    private static IEnumerable<NetworkInterface> GetUpInterfaces()
    {
        return NetworkInterface.GetAllNetworkInterfaces()
                               .Where(networkInterface => networkInterface.OperationalStatus == OperationalStatus.Up
                                                          && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback);
    }

    private static async Task<AutoProvInfo?> QueryAsync(IPAddress dnsServer, string name, CancellationToken cancellationToken)
    {
        var id = (ushort)Random.Shared.Next(ushort.MaxValue + 1);
        using var udpClient = new UdpClient(dnsServer.AddressFamily);
        await udpClient.SendAsync(CreateQuery(id, name), new IPEndPoint(dnsServer, 53), cancellationToken);
        var response = await udpClient.ReceiveAsync(cancellationToken);
        return ReadSrvAnswer(response.Buffer, id);
    }

    /// <summary>
    /// A recursive query for the SRV records of the name (RFC 1035, 4.1).
    /// </summary>
    private static byte[] CreateQuery(ushort id, string name)
    {
        var query = new List<byte>();
        query.AddRange(new byte[] { (byte)(id >> 8), (byte)id, 0x01, 0x00, 0, 1, 0, 0, 0, 0, 0, 0 });
        foreach (var label in name.Trim('.').Split('.'))
        {
            var bytes = Encoding.ASCII.GetBytes(label);
            query.Add((byte)bytes.Length);
            query.AddRange(bytes);
        }

        query.AddRange(new byte[] { 0, 0, (byte)SrvType, 0, 1 });
        return query.ToArray();
    }

    /// <summary>
    /// The best SRV target of the answer; null for another query's answer, an error or no record.
    /// </summary>
    private static AutoProvInfo? ReadSrvAnswer(byte[] response, ushort id)
    {
        if (response.Length < 12 || BinaryPrimitives.ReadUInt16BigEndian(response) != id || (response[3] & 0x0F) != 0)
        {
            return null;
        }

        var questionCount = BinaryPrimitives.ReadUInt16BigEndian(response.AsSpan(4));
        var answerCount = BinaryPrimitives.ReadUInt16BigEndian(response.AsSpan(6));
        var offset = 12;
        for (var i = 0; i < questionCount; i++)
        {
            ReadName(response, ref offset);
            offset += 4;
        }

        var records = new List<(ushort Priority, ushort Weight, ushort Port, string Target)>();
        for (var i = 0; i < answerCount; i++)
        {
            ReadName(response, ref offset);
            var type = BinaryPrimitives.ReadUInt16BigEndian(response.AsSpan(offset));
            var dataLength = BinaryPrimitives.ReadUInt16BigEndian(response.AsSpan(offset + 8));
            offset += 10;
            if (type == SrvType)
            {
                var dataOffset = offset + 6;
                records.Add((BinaryPrimitives.ReadUInt16BigEndian(response.AsSpan(offset)),
                             BinaryPrimitives.ReadUInt16BigEndian(response.AsSpan(offset + 2)),
                             BinaryPrimitives.ReadUInt16BigEndian(response.AsSpan(offset + 4)),
                             ReadName(response, ref dataOffset)));
            }

            offset += dataLength;
        }

        // A single "." target means the service is not offered (RFC 2782).
        var best = records.Where(record => record.Target.Length > 0)
                          .OrderBy(record => record.Priority)
                          .ThenByDescending(record => record.Weight)
                          .FirstOrDefault();
        return best.Target == null ? null : new AutoProvInfo(best.Target, best.Port);
    }

    /// <summary>
    /// Reads a domain name, following compression pointers (RFC 1035, 4.1.4).
    /// </summary>
    private static string ReadName(byte[] message, ref int offset)
    {
        var labels = new List<string>();
        var position = offset;
        var jumped = false;
        for (var jumps = 0; jumps < 64; jumps++)
        {
            var length = message[position];
            if ((length & 0xC0) == 0xC0)
            {
                if (!jumped)
                {
                    offset = position + 2;
                }

                jumped = true;
                position = ((length & 0x3F) << 8) | message[position + 1];
                continue;
            }

            if (length == 0)
            {
                if (!jumped)
                {
                    offset = position + 1;
                }

                return string.Join('.', labels);
            }

            labels.Add(Encoding.ASCII.GetString(message, position + 1, length));
            position += length + 1;
        }

        throw new InvalidDataException("DNS name loops");
    }
}
