/*
 * Converts failures raised during client RPC calls into the exceptions that callers of a proxy
 * receive, and reports each failure to subscribed UcpTransportEvents listeners. The RPC client
 * calls convertExceptionToBeThrownOnProxy with the failure and the outgoing request. Listeners are
 * told first, through the distributor that eventsSupport supplies, and only then is the exception
 * converted. Conversion returns UciException instances unchanged and wraps anything else in a
 * UcpCommunicationException. Subscribing and unsubscribing go through the same eventsSupport
 * object that supplies the distributor.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using System;
using System.ComponentModel;

namespace de.cyteren.integration.uci.v30.client.transport
{
	/// <summary>
	/// Each transport creates its own instance and hands it to its RPC client, so listeners
	/// subscribed through that transport hear about failures of that transport's proxies.
	/// </summary>
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/client/RpcExceptionConverter<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/events/EventsProvider<Lde/cyteren/integration/uci/v30/client/transport/UcpTransportEvents;>;")]
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.client.RpcExceptionConverter",
		"de.cyteren.com.rpc.common.events.EventsProvider"
	})]
	public class ExceptionConverter : global::java.lang.Object, global::de.cyteren.com.rpc.client.RpcExceptionConverter, global::de.cyteren.com.rpc.common.events.EventsProvider
	{
		// Holds the subscribed listeners and supplies the distributor that
		// informListenersOfException calls. It is created once in the constructor and never
		// replaced.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Lde/cyteren/integration/uci/v30/client/utils/EventsProviderSupport<Lde/cyteren/integration/uci/v30/client/transport/UcpTransportEvents;>;")]
		private global::de.cyteren.integration.uci.v30.client.utils.EventsProviderSupport eventsSupport;

		[LineNumberTable(new byte[]
		{
			159, 164, 168
		})]
		public ExceptionConverter()
		{
			// Passing the UcpTransportEvents class types the support object for that interface,
			// which matches the cast in informListenersOfException.
			this.eventsSupport = new global::de.cyteren.integration.uci.v30.client.utils.EventsProviderSupport(ClassLiteral<global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents>.Value);
		}

		[LineNumberTable(new byte[]
		{
			159, 174, 110
		})]
		public virtual void subscribeEvents(global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents listener)
		{
			this.eventsSupport.subscribeEvents(listener);
		}

		[LineNumberTable(new byte[]
		{
			159, 182, 110
		})]
		public virtual void unsubscribeEvents(global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents listener)
		{
			this.eventsSupport.unsubscribeEvents(listener);
		}

		// Sends listeners the original, unconverted exception along with the interface and method
		// named by the request, so they see the raw cause even when the proxy caller gets a
		// wrapper.
		[Signature("(Ljava/lang/Throwable;Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)V")]
		[LineNumberTable(new byte[]
		{
			4, 127, 5
		})]
		private void informListenersOfException(System.Exception e, global::de.cyteren.com.rpc.client.OutgoingRequest request)
		{
			((global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents)this.eventsSupport.getEventsDistributor()).ucpRequestFailed(e, request.getRpcInterface(), request.getRpcMethod());
		}

		[Signature("(Ljava/lang/Throwable;Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)Ljava/lang/Throwable;")]
		[LineNumberTable(new byte[]
		{
			8, 104, 142
		})]
		private System.Exception convertException(System.Exception e, global::de.cyteren.com.rpc.client.OutgoingRequest request)
		{
			// For example, a failure that is not a UciException, such as an I/O error, comes back
			// as a UcpCommunicationException whose cause is that I/O error.
			if (!(e is global::de.cyteren.integration.uci.java.v30.exceptions.UciException))
			{
				return new global::de.cyteren.integration.uci.java.v30.ucp.exceptions.UcpCommunicationException("An error occurred during an RPC call.", e);
			}
			return e;
		}

		// Notification runs before conversion, so if a listener throws, convertException is never
		// reached.
		[Signature("(Ljava/lang/Throwable;Lde/cyteren/com/rpc/client/OutgoingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)Ljava/lang/Throwable;")]
		[LineNumberTable(new byte[]
		{
			159, 191, 104
		})]
		public virtual System.Exception convertExceptionToBeThrownOnProxy(System.Exception e, global::de.cyteren.com.rpc.client.OutgoingRequest request)
		{
			this.informListenersOfException(e, request);
			return this.convertException(e, request);
		}

		// This untyped overload exists for the generic interface. It casts and forwards, so an
		// argument that is not a UcpTransportEvents fails at the cast.
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[MethodParameters(new Modifiers[]
		{
			Modifiers.Synthetic
		})]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(22)]
		public virtual void unsubscribeEvents(object listener)
		{
			unsubscribeEvents((global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents)listener);
		}

		// This is the untyped counterpart of subscribeEvents and casts in the same way before
		// forwarding.
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[MethodParameters(new Modifiers[]
		{
			Modifiers.Synthetic
		})]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(22)]
		public virtual void subscribeEvents(object listener)
		{
			subscribeEvents((global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents)listener);
		}
	}
}
