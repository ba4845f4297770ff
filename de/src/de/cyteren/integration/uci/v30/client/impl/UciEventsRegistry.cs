/*
 * Keeps one events provider per UCI service name and fans server events out to the local listeners
 * registered for that service. The first subscription for a name creates the provider, registers
 * its distributor with the UCP transport and asks the server for the events. Removing the last
 * listener undoes these steps in reverse. The registry also listens for connection state, so every
 * known service name is sent to the server again after a connection is established. All reads and
 * writes of the provider map happen while holding a lock on that map.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.integration.uci.java.v30;
using de.cyteren.integration.uci.java.v30.exceptions;
using de.cyteren.integration.uci.java.v30.ucp.messages.requests;
using de.cyteren.integration.uci.v30.client.transport;
using de.cyteren.integration.uci.v30.client.utils;
using java.lang;
using java.util;
using org.apache.commons.lang3;
using org.apache.logging.log4j;

namespace de.cyteren.integration.uci.v30.client.impl
{
	internal class UciEventsRegistry : global::java.lang.Object, UciConnectionEvents
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static org.apache.logging.log4j.Logger log;

		/// <summary>
		/// Maps a service name to its provider; the provider records the events interface and the
		/// subscribed listeners. Guarded by locking on the map itself.
		/// </summary>
		[Signature("Ljava/util/Map<Ljava/lang/String;Lde/cyteren/integration/uci/v30/client/utils/EventsProviderSupport<*>;>;")]
		private Map eventsProviders;

		/// <summary>
		/// Supplies the transport, the server request API and the current connection state.
		/// </summary>
		private UcpConnectionManager connectionManager;

		[LineNumberTable(new byte[]
		{
			159, 178, 232, 60, 235, 69, 103, 105
		})]
		internal UciEventsRegistry(UcpConnectionManager connectionManager)
		{
			this.eventsProviders = new HashMap();
			this.connectionManager = connectionManager;
			// The fields are assigned before this line, so a connection callback that arrives
			// right away finds the map and manager already set.
			connectionManager.addConnectionEventListener(this);
		}

		[LineNumberTable(new byte[]
		{
			159, 125, 162, 114, 146, 108, 135, 130,
			110, 99, 117, 57, 167, 117, 57, 197,
			147, 100, 109, 111, 110, 99, 103, 132,
			170, 111, 144, 118, 191, 0, 99, 104,
			117, 47, 213, 99, 117, 47, 133, 109,
			103, 255, 7, 59, 101, 117, 47, 133,
			109, 103, 173, 112, 119
		})]
		internal virtual bool subscribeEvents(object listener, Class serviceInterface, bool async)
		{
			Validate.notNull(listener, "listener=null", new object[0]);
			Validate.notNull(serviceInterface, "serviceInterface=null", new object[0]);
			UcpTransport ucpTransport = this.connectionManager.getTransport();
			string serviceName = UciServices.getServiceName(serviceInterface);
			bool subscribed = false;
			lock (this.eventsProviders)
			{
				if (async)
				{
					UciEventsRegistry.log.debug("subscribeEvents: Asynchronously subscribing events of service interface " + serviceInterface.getName() + "...");
				}
				else
				{
					UciEventsRegistry.log.debug("subscribeEvents: Synchronously trying to subscribe events of service interface " + serviceInterface.getName() + "...");
				}
				// The lookup uses the service name, so two different interfaces that resolve to
				// the same name meet here and are rejected below.
				EventsProviderSupport eventsProviderSupport = (EventsProviderSupport)this.eventsProviders.get(serviceName);
				try
				{
					// First subscriber for this name: the event path is set up before the server
					// request, so events sent right after the server accepts already have a
					// distributor to reach.
					if (eventsProviderSupport == null)
					{
						eventsProviderSupport = new EventsProviderSupport(serviceInterface, UciEventsRegistry.log);
						this.eventsProviders.put(serviceName, eventsProviderSupport);
						ucpTransport.registerUcpEventListener(eventsProviderSupport.getEventsDistributor(), serviceInterface);
						if (async)
						{
							// Errors and refusals are only logged in this path, so the
							// subscription counts as done even when the server rejected it or no
							// connection exists; it is sent again on the next reconnect.
							this.subscribeEventsAtServerAsync(serviceName);
							subscribed = true;
						}
						else
						{
							// Returns false when the server does not support the events. A
							// UciException propagates to the caller after the finally block has
							// run.
							subscribed = this.subscribeEventsAtServer(serviceName);
						}
					}
					else if (!serviceInterface.equals(eventsProviderSupport.getEventsInterface()))
					{
						string text = "It is not allowed to register different Interfaces for the same UCI service name. Trying to register: " + serviceInterface.getName() + ", already registered: " + eventsProviderSupport.getEventsInterface().getName();
						throw new IllegalArgumentException(text);
					}
					else
					{
						// The group is registered already: the listener joins its subscribers.
						subscribed = true;
					}
					if (subscribed)
					{
						eventsProviderSupport.subscribeEvents(listener);
						UciEventsRegistry.log.debug("subscribeEvents: Successfully subscribed events of service interface " + serviceInterface.getName());
					}
				}
				finally
				{
					// Rolls back a failed first subscription. Example: the server answers false
					// for a new name, so the new provider has no subscribers, its transport
					// listener is dropped and the name leaves the map. A provider that already has
					// listeners is kept.
					if (!subscribed)
					{
						UciEventsRegistry.log.debug("subscribeEvents: Could not subscribe events of service interface " + serviceInterface.getName());
						if (eventsProviderSupport != null && !eventsProviderSupport.hasSubscribers())
						{
							ucpTransport.unregisterUcpEventListener(serviceInterface);
							this.eventsProviders.remove(serviceName);
						}
					}
				}
			}
			return subscribed;
		}

		[LineNumberTable(new byte[]
		{
			97, 114, 146, 108, 135, 141, 114, 102,
			117, 57, 133, 103, 104, 103, 109, 135,
			117, 47, 165, 111
		})]
		internal virtual void unsubscibeEvents(object listener, Class serviceInterface)
		{
			Validate.notNull(listener, "listener=null", new object[0]);
			Validate.notNull(serviceInterface, "serviceInterface=null", new object[0]);
			UcpTransport ucpTransport = this.connectionManager.getTransport();
			string serviceName = UciServices.getServiceName(serviceInterface);
			lock (this.eventsProviders)
			{
				EventsProviderSupport eventsProviderSupport = (EventsProviderSupport)this.eventsProviders.get(serviceName);
				if (eventsProviderSupport != null)
				{
					UciEventsRegistry.log.debug("unsubscibeEvents: Trying to unsubscribe events of service interface " + serviceInterface.getName() + "...");
					eventsProviderSupport.unsubscribeEvents(listener);
					// Only the last listener's removal ends the server subscription and
					// unregisters the transport listener. While others remain, nothing changes at
					// the server.
					if (!eventsProviderSupport.hasSubscribers())
					{
						// Skipped when not connected; failures are logged, so local cleanup always
						// follows.
						this.unsubscribeEventsAtServerAsync(serviceName);
						this.eventsProviders.remove(serviceName);
						ucpTransport.unregisterUcpEventListener(serviceInterface);
					}
					UciEventsRegistry.log.debug("unsubscibeEvents: Successfully unsubscribed events of service interface " + serviceInterface.getName());
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			78, 141, 104, 99, 255, 23, 69, 2,
			97, 176
		})]
		private void subscribeEventsAtServerAsync(string serviceName)
		{
			// While disconnected nothing is sent, and resubscribeAllEvents covers the name once
			// the connection comes back.
			if (this.connectionManager.getConnectionState())
			{
				try
				{
					if (!this.subscribeEventsAtServer(serviceName))
					{
						UciEventsRegistry.log.warn("asyncSubscribeEventsAtServer: The server does not support the requested events " + serviceName);
					}
				}
				catch (UciException ex)
				{
					UciEventsRegistry.log.info("asyncSubscribeEventsAtServer: Could not subscribe events at server.", ex);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			92, 108
		})]
		private bool subscribeEventsAtServer(string serviceName)
		{
			UcpServiceRequests serviceRequests = this.connectionManager.getServiceRequests();
			return serviceRequests.subscribeEvents(serviceName);
		}

		[LineNumberTable(new byte[]
		{
			122, 141, 185, 2, 97, 176
		})]
		private void unsubscribeEventsAtServerAsync(string serviceName)
		{
			if (this.connectionManager.getConnectionState())
			{
				try
				{
					this.unsubscribeEventsAtServer(serviceName);
				}
				catch (UciException ex)
				{
					UciEventsRegistry.log.info("unsubscribeEventsAtServerAsync: Could not unsubscribe events at server.", ex);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 68, 108, 105
		})]
		private void unsubscribeEventsAtServer(string serviceName)
		{
			UcpServiceRequests serviceRequests = this.connectionManager.getServiceRequests();
			serviceRequests.unsubscribeEvents(serviceName);
		}

		[LineNumberTable(new byte[]
		{
			159, 185, 140, 109, 111, 127, 6, 105,
			100, 191, 5, 98, 111, 191, 49, 2,
			98, 145
		})]
		private void resubscribeAllEvents()
		{
			try
			{
				UcpServiceRequests serviceRequests = this.connectionManager.getServiceRequests();
				lock (this.eventsProviders)
				{
					UciEventsRegistry.log.debug("resubscribeAllEvents: Resubscribing all UCP events...");
					// Sends a subscribe request for every registered name. A name the server
					// refuses is logged and the loop goes on, but a UciException ends the loop, so
					// the names after it are not sent.
					Iterator iterator = this.eventsProviders.keySet().iterator();
					while (iterator.hasNext())
					{
						string text = (string)iterator.next();
						if (!serviceRequests.subscribeEvents(text))
						{
							UciEventsRegistry.log.warn("resubscribeAllEvents:  The server does not support the requested events " + text);
						}
					}
					UciEventsRegistry.log.debug("resubscribeAllEvents: Finished resubscribing events.");
				}
			}
			catch (UciException ex)
			{
				UciEventsRegistry.log.warn("resubscribeAllEvents: Error while resubscribing UCP events.", ex);
			}
		}

		[LineNumberTable(62)]
		internal virtual bool subscribeEvents(object listener, Class serviceInterface)
		{
			// Synchronous variant: the result reflects the server's answer.
			return this.subscribeEvents(listener, serviceInterface, false);
		}

		[LineNumberTable(new byte[]
		{
			16, 108
		})]
		internal virtual void subscribeEventsAsync(object listener, Class serviceInterface)
		{
			// The result is discarded, because this path reports success even when the server did
			// not accept.
			this.subscribeEvents(listener, serviceInterface, true);
		}

		[LineNumberTable(new byte[]
		{
			159, 95, 162, 99, 136
		})]
		public virtual void receiveConnectionState(bool connEstablished)
		{
			// A lost connection needs no action here; the providers stay in the map so their names
			// can be subscribed again once the connection is back.
			if (connEstablished)
			{
				this.resubscribeAllEvents();
			}
		}

		/// <summary>
		/// Connection errors are ignored; recovery depends only on the next established-state
		/// notification.
		/// </summary>
		public virtual void receiveConnectionError(UcpConnectionFailedException conErr)
		{
		}

		static UciEventsRegistry()
		{
			UciEventsRegistry.log = LogManager.getLogger((Class)ClassLiteral<UciEventsRegistry>.Value);
		}
	}
}
