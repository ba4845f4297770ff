/*
 * Keeps at most one events receiver per events interface, creating it when the first listener for
 * that interface is added and dropping it once its last listener is removed. Because empty
 * receivers are discarded, getEventsDistributor returns null for an interface with no listeners
 * left. The public methods are synchronized on the instance, and the private helpers are called
 * only from them, so the plain HashMap is only touched under that lock.
 */
using de.cyteren.integration.uci.v30.client.transport.http;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.v30.client.transport.http
{
  internal class HttpUcpTransportEventsReceiverRegistry : object
  {


    /// <summary>
    /// Events interface mapped to its HttpUcpTransportEventsReceiver.
    /// </summary>
    private Map receivers;

    internal HttpUcpTransportEventsReceiverRegistry()
		{
			this.receivers = (Map) new HashMap();
		}

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual object getEventsDistributor(Class eventsInterface)
		{
			HttpUcpTransportEventsReceiver eventsReceiver = this.getEventsReceiver(eventsInterface);
			if (eventsReceiver != null)
				return (object)eventsReceiver.getEventsDistributor();
			return (object)null;
		}

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void addEventsListener(LoginUrlAuthToken loginId, object eventsDistributor, Class eventsInterface)
		{
			HttpUcpTransportEventsReceiver eventsReceiver = this.getEventsReceiver(eventsInterface);
			if (eventsReceiver == null)
				eventsReceiver = this.createEventsReceiver(eventsInterface);
			eventsReceiver.addListener(loginId, eventsDistributor);
		}

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal virtual void removeEventsListener(LoginUrlAuthToken loginId, Class eventsInterface)
		{
			HttpUcpTransportEventsReceiver eventsReceiver = this.getEventsReceiver(eventsInterface);
			if (eventsReceiver == null)
				return;
			eventsReceiver.removeListener(loginId);
			// Keeps the receiver while other logins still listen on this interface.
			if (!eventsReceiver.isEmpty())
				return;
			this.removeEventsReceiver(eventsInterface);
		}

    private HttpUcpTransportEventsReceiver getEventsReceiver(Class eventsInterface)
		{
			return (HttpUcpTransportEventsReceiver)this.receivers.get((object)eventsInterface);
		}

    private HttpUcpTransportEventsReceiver createEventsReceiver(Class eventsInterface)
		{
			HttpUcpTransportEventsReceiver eventsReceiver = new HttpUcpTransportEventsReceiver(eventsInterface);
			this.receivers.put((object)eventsInterface, (object)eventsReceiver);
			return eventsReceiver;
		}

    private void removeEventsReceiver(Class eventsInterface)
		{
			this.receivers.remove((object)eventsInterface);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual Collection removeEventsListeners(LoginUrlAuthToken loginId)
		{
			LinkedList linkedList = new LinkedList();
			// Removes one login from every receiver; for example, if that login was the only
			// listener on interface A but one of two on B, A's receiver is dropped and returned
			// while B's is kept.
			Iterator iterator = this.receivers.values().iterator();
			while (iterator.hasNext())
			{
				HttpUcpTransportEventsReceiver eventsReceiver = (HttpUcpTransportEventsReceiver)iterator.next();
				eventsReceiver.removeListener(loginId);
				if (eventsReceiver.isEmpty())
				{
					linkedList.add((object)eventsReceiver.getEventsInterface());
					// Removing through the iterator allows entries to be deleted while the map is
					// being traversed.
					iterator.remove();
				}
			}
			// Lists the events interfaces that no longer have any listener.
			return (Collection)linkedList;
		}
	}
}
