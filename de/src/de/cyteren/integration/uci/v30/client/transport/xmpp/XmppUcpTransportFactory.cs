/*
 * Checks the XMPP server settings once, then builds a new XmppUcpTransport from those settings and
 * the given login on every createUcpTransport call; the factory keeps no reference to the
 * transports it makes.
 */
using org.apache.commons.lang3;

namespace de.cyteren.integration.uci.v30.client.transport.xmpp
{
	/// <summary>
	/// Makes the XMPP transports, one per login, for a UciProxyFactory from the XMPP server's
	/// name, address, port and TLS use.
	/// </summary>
	public class XmppUcpTransportFactory : UcpTransportFactory
	{
		private string xmppServerName;

		private string xmppServerIp;

		private int xmppServerPort;

		private bool xmppTlsSupported;

		public XmppUcpTransportFactory(string xmppServerName, string xmppServerIp, int xmppServerPort, bool xmppTlsSupported)
		{
			Validate.notEmpty(global::java.lang.CharSequence.Cast(xmppServerName), "xmppServerName=empty", new object[0]);
			Validate.notEmpty(global::java.lang.CharSequence.Cast(xmppServerIp), "xmppServerIp=empty", new object[0]);
			// Only a port of 1 or more passes, so a port of 0 throws IllegalArgumentException
			// before any field is set.
			if (xmppServerPort <= 0)
			{
				throw new global::java.lang.IllegalArgumentException("xmppServerPort must not be less or equal to zero");
			}
			this.xmppServerName = xmppServerName;
			this.xmppServerIp = xmppServerIp;
			this.xmppServerPort = xmppServerPort;
			this.xmppTlsSupported = xmppTlsSupported;
		}

		/// <summary>
		/// Each call builds a new transport, so two calls with the same login give two separate
		/// transports.
		/// </summary>
		public override UcpTransport createUcpTransport(string loginId, string password)
		{
			return new XmppUcpTransport(xmppServerName, xmppServerIp, xmppServerPort, xmppTlsSupported, loginId, password);
		}
	}
}
