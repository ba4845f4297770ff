using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.v30.client
{
	// This class is a .NET compatible description of the Java UciConnectionEvents interface
	public interface UciConnectionEvents
	{
		/// <summary>
		/// Sent whenever the connection to the UCP server comes up (true) or goes down (false);
		/// a repeated state is not sent again.
		/// </summary>
		void receiveConnectionState(bool connEstablished);

		/// <summary>
		/// Sent for every failed attempt to connect, so a listener learns why it stays down.
		/// </summary>
		void receiveConnectionError(global::de.cyteren.integration.uci.v30.client.UcpConnectionFailedException conErr);
	}
}
