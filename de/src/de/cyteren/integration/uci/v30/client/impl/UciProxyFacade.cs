/*
 * Presents one object that answers both service-level calls (listing and checking offered events
 * and requests, subscribing listeners, obtaining request proxies) and connection-level calls
 * (connect, disconnect, state, connection listeners). Each call is forwarded unchanged to one of
 * two collaborators supplied at construction: service calls go to the service-requests delegate,
 * connection calls to the connection-requests delegate. The facade adds no checks, state or call
 * ordering of its own, so argument validation and any need to connect first are left to the
 * delegates, and their exceptions reach the caller as is.
 */
#pragma warning disable 1591

using ikvm.@internal;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;

namespace de.cyteren.integration.uci.v30.client.impl
{
	/// <summary>
	/// Joins the two request interfaces so a caller can hold a single proxy; the only state is the
	/// two delegates.
	/// </summary>
	[Implements(new string[] { "de.cyteren.integration.uci.v30.client.UciProxy" })]
	public class UciProxyFacade : Object, UciProxy, UciServiceRequests, UciConnectionRequests
	{
		// Receives connect, disconnect, state and connection-listener calls; assigned once in the
		// constructor and non-null afterwards.
		private UciConnectionRequests connectionRequests;
		// Receives every event and request service call; assigned once in the constructor and
		// non-null afterwards.
		private UciServiceRequests serviceRequests;
		// Both arguments are checked before either field is assigned, so a null for either one
		// throws and no half-built facade exists.
		[LineNumberTable(new byte[] { 159, 181, 104, 114, 146, 103, 103 })]
		public UciProxyFacade(UciConnectionRequests connectionRequests, UciServiceRequests serviceRequests)
		{
			org.apache.commons.lang3.Validate.notNull((object)connectionRequests, "connectionRequests=null", new object[0]);
			org.apache.commons.lang3.Validate.notNull((object)serviceRequests, "serviceRequests=null", new object[0]);
			this.connectionRequests = connectionRequests;
			this.serviceRequests = serviceRequests;
		}
		[LineNumberTable(52)]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual List getProvidedEvents()
		{
			return serviceRequests.getProvidedEvents();
		}

		[LineNumberTable(60)]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		public virtual bool providesEvents(string serviceName)
		{
			return serviceRequests.providesEvents(serviceName);
		}

		// The Class overload asks by interface and the string overload above asks by service name;
		// both forward unchanged, so the delegate decides how the interface maps to a name.
		[LineNumberTable(68)]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)Z")]
		public virtual bool providesEvents(Class serviceInterface)
		{
			return serviceRequests.providesEvents(serviceInterface);
		}

		[LineNumberTable(77)]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)Z")]
		public virtual bool subscribeEvents(object listener, Class serviceInterface)
		{
			return serviceRequests.subscribeEvents(listener, serviceInterface);
		}

		// Unlike subscribeEvents, this variant returns nothing, so the caller gets no success flag
		// from the delegate.
		[LineNumberTable(new byte[] { 36, 111 })]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		public virtual void subscribeEventsAsync(object listener, Class serviceInterface)
		{
			serviceRequests.subscribeEventsAsync(listener, serviceInterface);
		}

		[LineNumberTable(new byte[] { 45, 111 })]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		public virtual void unsubscibeEvents(object listener, Class serviceInterface)
		{
			serviceRequests.unsubscibeEvents(listener, serviceInterface);
		}

		[LineNumberTable(103)]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual List getProvidedRequests()
		{
			return serviceRequests.getProvidedRequests();
		}

		[LineNumberTable(111)]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		public virtual bool providesRequests(string serviceName)
		{
			return serviceRequests.providesRequests(serviceName);
		}

		[LineNumberTable(119)]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)Z")]
		public virtual bool providesRequests(Class serviceInterface)
		{
			return serviceRequests.providesRequests(serviceInterface);
		}

		[LineNumberTable(127)]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		public virtual object getRequests(Class serviceInterface)
		{
			return serviceRequests.getRequests(serviceInterface);
		}

		// Only this connect variant declares the connection-failed exception; connectAsync returns
		// without reporting the outcome.
		[LineNumberTable(new byte[] { 85, 109 })]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException" })]
		public virtual void connect()
		{
			connectionRequests.connect();
		}

		[LineNumberTable(new byte[] { 93, 109 })]
		public virtual void connectAsync()
		{
			connectionRequests.connectAsync();
		}

		[LineNumberTable(new byte[] { 101, 109 })]
		public virtual void disconnect()
		{
			connectionRequests.disconnect();
		}

		[LineNumberTable(159)]
		public virtual bool getConnectionState()
		{
			return connectionRequests.getConnectionState();
		}

		// Listener add and remove go to the connection delegate, separate from service event
		// subscriptions.
		[LineNumberTable(new byte[] { 117, 110 })]
		public virtual void addConnectionEventListener(UciConnectionEvents listener)
		{
			connectionRequests.addConnectionEventListener(listener);
		}

		[LineNumberTable(new byte[] { 125, 110 })]
		public virtual void removeConnectionEventListener(UciConnectionEvents listener)
		{
			connectionRequests.removeConnectionEventListener(listener);
		}
	}
}
