using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.v30.client.transport
{
	// This class is a .NET compatible description of the Java UcpTransport interface
	public interface UcpTransport
	{
		/// <summary>
		/// Makes the transport ready for requests; the HTTP, XMPP and direct transports create
		/// their RPC client here.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException" })]
		void open();

		void close();

		void subscribeUcpTransportEvents(global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents ute);

		void unsubscribeUcpTransportEvents(global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents ute);

		/// <summary>
		/// Lets the listener receive the server's calls of the events interface.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException" })]
		[global::IKVM.Attributes.Signature("<E:Ljava/lang/Object;>(TE;Ljava/lang/Class<TE;>;)V")]
		void registerUcpEventListener(object listener, global::java.lang.Class eventsInterface);

		[global::IKVM.Attributes.Signature("<E:Ljava/lang/Object;>(Ljava/lang/Class<TE;>;)V")]
		void unregisterUcpEventListener(global::java.lang.Class eventsInterface);

		/// <summary>
		/// A proxy of the requests interface whose calls are sent to the UCP server.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException" })]
		[global::IKVM.Attributes.Signature("<R:Ljava/lang/Object;>(Ljava/lang/Class<TR;>;)TR;")]
		object getUcpRequests(global::java.lang.Class requestsInterface);
	}
}
