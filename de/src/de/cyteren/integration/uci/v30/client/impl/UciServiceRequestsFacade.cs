/*
 * Answers service queries and handles event subscriptions over a shared connection manager.
 * Queries about offered events and requests fetch the manager's service-requests object and
 * forward a service name; the Class-based queries first resolve the interface to its service name
 * or names. Subscriptions go through an events registry built on the same manager in the
 * constructor, and both the blocking and async subscribe calls pass through one private method.
 * The connection services are refused, with IllegalArgumentException, both for event subscription
 * and for request proxies.
 */
#pragma warning disable 1591


using de.cyteren.integration.uci.java.v30.ucp.messages.requests;

using IKVM.Attributes;
using java.lang;
using java.util;

namespace de.cyteren.integration.uci.v30.client.impl
{
	public class UciServiceRequestsFacade : Object, UciServiceRequests
	{
		private UcpConnectionManager connectionManager;
		private UciEventsRegistry eventsRegistry;

		/// <summary>
		/// Shared by subscribeEvents and subscribeEventsAsync; the async flag is passed through to
		/// the registry untouched, and the registry's boolean result is returned.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 105, 130, 114, 146, 103, 109, 208 })]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;Z)Z")]
		private bool subscribeEvents(object listener, Class serviceInterface, bool async)
		{
			org.apache.commons.lang3.Validate.notNull(listener, "listener=null", new object[0]);
			org.apache.commons.lang3.Validate.notNull((object)serviceInterface, "serviceInterface=null", new object[0]);
			string serviceName = de.cyteren.integration.uci.java.v30.UciServices.getServiceName(serviceInterface);
			// The check compares the resolved service name, so any interface that maps to the
			// connection events name is refused before the registry is touched.
			if ("ucp.v30.events.connection".Equals(serviceName))
			{
				throw new IllegalArgumentException("It is currently not allowed to subscribe to the events ucp.v30.events.connection");
			}
			return eventsRegistry.subscribeEvents(listener, serviceInterface, async);
		}

		/// <summary>
		/// The registry gets the same manager, so subscriptions and queries share one connection;
		/// the null check runs before the manager is used.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 180, 104, 146, 103, 108 })]
		public UciServiceRequestsFacade(UcpConnectionManager connectionManager)
		{
			org.apache.commons.lang3.Validate.notNull((object)connectionManager, "connectionManager=null", new object[0]);
			this.connectionManager = connectionManager;
			eventsRegistry = new UciEventsRegistry(connectionManager);
		}

		[LineNumberTable(new byte[] { 0, 146, 103, 109, 176, 107, 108 })]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		public virtual object getRequests(Class serviceInterface)
		{
			org.apache.commons.lang3.Validate.notNull((object)serviceInterface, "serviceInterface=null", new object[0]);
			string serviceName = de.cyteren.integration.uci.java.v30.UciServices.getServiceName(serviceInterface);
			// Proxies for the connection requests service are refused, matching the refusal for
			// connection events.
			if ("ucp.v30.requests.connection".Equals(serviceName))
			{
				throw new IllegalArgumentException("It is currently not allowed to create a proxy for the requests ucp.v30.requests.connection");
			}
			// The state check runs before the transport is fetched, so anything it raises happens
			// before getUcpRequests is reached.
			connectionManager.checkConnectionState();
			de.cyteren.integration.uci.v30.client.transport.UcpTransport transport = connectionManager.getTransport();
			return transport.getUcpRequests(serviceInterface);
		}

		[LineNumberTable(new byte[] { 17, 146, 108, 103 })]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)Z")]
		public virtual bool providesEvents(Class serviceInterface)
		{
			org.apache.commons.lang3.Validate.notNull((object)serviceInterface, "serviceInterface=null", new object[0]);
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			// This resolves a single service name, while providesRequests below resolves a list of
			// names.
			string serviceName = de.cyteren.integration.uci.java.v30.UciServices.getServiceName(serviceInterface);
			return serviceRequests.providesEvents(serviceName);
		}

		[LineNumberTable(new byte[] { 29, 146, 108, 98, 112, 124, 114, 98 })]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)Z")]
		public virtual bool providesRequests(Class serviceInterface)
		{
			org.apache.commons.lang3.Validate.notNull((object)serviceInterface, "serviceInterface=null", new object[0]);
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			// Starts at true, so an interface that resolves to no names is reported as provided.
			bool provided = true;
			List serviceNames = de.cyteren.integration.uci.java.v30.UciServices.getServiceNames(new Class[] { serviceInterface });
			Iterator iterator = serviceNames.iterator();
			while (iterator.hasNext())
			{
				string serviceName = (string)iterator.next();
				// Every resolved name must be provided; because of short-circuit evaluation, once
				// one is missing no further remote checks run, though iteration continues. For
				// names [a, b] with only a provided: true && true gives true, then true && false
				// gives false.
				provided = provided && serviceRequests.providesRequests(serviceName);
			}
			return provided;
		}

		[LineNumberTable(new byte[] { 45, 108 })]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual List getProvidedEvents()
		{
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			return serviceRequests.getProvidedEvents();
		}

		[LineNumberTable(new byte[] { 54, 108 })]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual List getProvidedRequests()
		{
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			return serviceRequests.getProvidedRequests();
		}

		[LineNumberTable(new byte[] { 63, 159, 16, 109 })]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		public virtual bool providesEvents(string serviceName)
		{
			// notEmpty rejects null and the empty string; a whitespace-only name passes and is
			// forwarded.
			org.apache.commons.lang3.Validate.notEmpty(CharSequence.Cast(serviceName), "serviceName=empty", new object[0]);
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			return serviceRequests.providesEvents(serviceName);
		}

		[LineNumberTable(new byte[] { 74, 159, 16, 109 })]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		public virtual bool providesRequests(string serviceName)
		{
			org.apache.commons.lang3.Validate.notEmpty(CharSequence.Cast(serviceName), "serviceName=empty", new object[0]);
			UcpServiceRequests serviceRequests = connectionManager.getServiceRequests();
			return serviceRequests.providesRequests(serviceName);
		}

		[LineNumberTable(136)]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)Z")]
		public virtual bool subscribeEvents(object listener, Class serviceInterface)
		{
			// Blocking variant: calls the shared method with async set to false and returns its
			// result.
			return subscribeEvents(listener, serviceInterface, false);
		}

		[LineNumberTable(new byte[] { 95, 108 })]
		[Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		public virtual void subscribeEventsAsync(object listener, Class serviceInterface)
		{
			// Async variant: same path with async set to true; the registry's result is discarded.
			subscribeEvents(listener, serviceInterface, true);
		}

		[LineNumberTable(new byte[] { 118, 114, 146, 111 })]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		public virtual void unsubscibeEvents(object listener, Class serviceInterface)
		{
			// No connection-service name check is made here; after the null checks the registry
			// receives the call directly.
			org.apache.commons.lang3.Validate.notNull(listener, "listener=null", new object[0]);
			org.apache.commons.lang3.Validate.notNull((object)serviceInterface, "serviceInterface=null", new object[0]);
			eventsRegistry.unsubscibeEvents(listener, serviceInterface);
		}
	}
}
