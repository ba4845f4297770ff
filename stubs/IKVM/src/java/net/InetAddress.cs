// Stand-in for the Java class library: java.net.InetAddress, UDP datagrams and the network exceptions, over
// System.Net.
using System.Net;
using System.Net.Sockets;

namespace java.net
{
	public class UnknownHostException : java.io.IOException
	{
		public UnknownHostException() { }
		public UnknownHostException(string message) : base(message) { }
	}

	public class SocketException : java.io.IOException
	{
		public SocketException() { }
		public SocketException(string message) : base(message) { }
	}

	public class InetAddress : java.lang.Object
	{
		private readonly string hostName;
		internal readonly IPAddress address;

		private InetAddress(string hostName, IPAddress address)
		{
			this.hostName = hostName;
			this.address = address;
		}

		/// <summary>This machine: its host name and first address (the loopback address when it has none).</summary>
		public static InetAddress getLocalHost()
		{
			string name = Dns.GetHostName();
			try
			{
				IPAddress[] all = Dns.GetHostAddresses(name);
				return new InetAddress(name, all.Length > 0 ? all[0] : IPAddress.Loopback);
			}
			catch (System.Net.Sockets.SocketException e)
			{
				throw new UnknownHostException(name + ": " + e.Message);
			}
		}

		/// <summary>The fully qualified name that a lookup of the address gives, else the address as text.</summary>
		public virtual string getCanonicalHostName()
		{
			try
			{
				return Dns.GetHostEntry(address).HostName;
			}
			catch (System.Net.Sockets.SocketException)
			{
				return address.ToString();
			}
		}

		public override string toString() => (hostName ?? "") + "/" + address;
	}

	public sealed class DatagramPacket : java.lang.Object
	{
		internal readonly byte[] buf;
		internal readonly int length;
		internal readonly InetAddress address;
		internal readonly int port;

		public DatagramPacket(byte[] buf, int length, InetAddress address, int port)
		{
			this.buf = buf;
			this.length = length;
			this.address = address;
			this.port = port;
		}
	}

	public class DatagramSocket : java.lang.Object
	{
		private readonly UdpClient client = new UdpClient();

		public DatagramSocket() { }

		public virtual void send(DatagramPacket p)
		{
			try
			{
				client.Send(p.buf, p.length, new IPEndPoint(p.address.address, p.port));
			}
			catch (System.Net.Sockets.SocketException e)
			{
				throw new SocketException(e.Message);
			}
			catch (System.ObjectDisposedException)
			{
				throw new SocketException("Socket is closed");
			}
		}

		public virtual void close() => client.Dispose();
	}
}
