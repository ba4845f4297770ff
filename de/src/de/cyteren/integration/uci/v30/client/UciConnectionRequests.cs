using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.v30.client
{
	// This class is a .NET compatible description of the Java UciConnectionRequests interface
	public interface UciConnectionRequests
	{
		/// <summary>
		/// Opens the connection at once and keeps it up from then on; a failure of this first
		/// attempt is thrown, later ones are retried in the background.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException" })]
		void connect();

		/// <summary>
		/// Like connect, but returns at once and makes the first attempt in the background.
		/// </summary>
		void connectAsync();

		void disconnect();

		/// <summary>
		/// True while logged in at the UCP server.
		/// </summary>
		bool getConnectionState();

		void addConnectionEventListener(global::de.cyteren.integration.uci.v30.client.UciConnectionEvents uce);

		void removeConnectionEventListener(global::de.cyteren.integration.uci.v30.client.UciConnectionEvents uce);
	}
}
