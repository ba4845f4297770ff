namespace CYTEREN.Domain.Models.Various;

/// <summary>
/// A phone server found on the local network.
/// </summary>
public class AutoProvInfo
{
    public string HostAddress { get; }

    public int Port { get; }

    public AutoProvInfo(string hostAddress, int port)
    {
        HostAddress = hostAddress;
        Port = port;
    }
}
