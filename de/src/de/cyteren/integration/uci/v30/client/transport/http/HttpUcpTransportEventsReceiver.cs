/*
 * Keeps one listener per login token for a single events interface and exposes a dynamic proxy
 * that implements that interface. Each call on the proxy reads the token RpcAuth reports as
 * current, looks up the listener stored under it, and forwards the method and arguments to that
 * listener by reflection. If no listener is stored for that token, the call fails with a
 * UciException naming the login id.
 */
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.integration.uci.java.v30.exceptions;
using de.cyteren.integration.uci.v30.client.transport.http;
using java.lang;
using java.lang.reflect;
using java.util.concurrent;

namespace de.cyteren.integration.uci.v30.client.transport.http
{
  /// <summary>
  /// Internal class to store all listeners of a HttpRpcTransport for a specific event
  /// type. Also provides a proxy to distribute calls to the listeners.
  /// </summary>
  internal class HttpUcpTransportEventsReceiver : object, InvocationHandler
  {


		/// <summary>
		/// Keyed by LoginUrlAuthToken, so adding a listener under a token that is already present
		/// replaces the earlier listener.
		/// </summary>
		private ConcurrentMap listeners;

		private object proxy;

		private Class eventsInterface;

		private static ikvm.@internal.CallerID callerId;

		internal HttpUcpTransportEventsReceiver(Class eventsInterface)
		{
			this.listeners = new ConcurrentHashMap(16, 0.75f, 1);
			this.proxy = Proxy.newProxyInstance(Thread.currentThread().getContextClassLoader(), new Class[1]
			{
        eventsInterface
			}, (InvocationHandler)this, GetCallerId());
			this.eventsInterface = eventsInterface;
		}

		internal virtual object getEventsDistributor()
		{
			return this.proxy;
		}

		internal virtual void addListener(LoginUrlAuthToken loginId, object listener)
		{
			// A null listener is ignored rather than stored, so it never overwrites an existing
			// entry.
			if (listener != null)
				this.listeners.put((object)loginId, listener);
		}

		internal virtual void removeListener(LoginUrlAuthToken loginId)
		{
			this.listeners.remove((object)loginId);
		}

		internal virtual bool isEmpty()
		{
			return this.listeners.isEmpty();
		}

		internal virtual Class getEventsInterface()
		{
			return this.eventsInterface;
		}

    /// <exception cref="Throwable"></exception>
		public virtual object invoke(object proxy, Method method, object[] args)
		{
			LoginUrlAuthToken currentAuthToken = (LoginUrlAuthToken)RpcAuth.getCurrentAuthToken();
			object obj = this.listeners.get((object)currentAuthToken);
			if (obj != null)
				return method.invoke(obj, args, GetCallerId());
			string message = new StringBuilder().append("Client for loginId ").append(currentAuthToken.getLoginId()).append(" unknown.").toString();
			throw new UciException(message);
		}

		internal static ikvm.@internal.CallerID GetCallerId()
		{
			// Created on first use and then reused for every later proxy creation and reflective
			// call.
			if (callerId == null)
				callerId = new CallerIdHolder();
			return callerId;
		}

		private sealed class CallerIdHolder : ikvm.@internal.CallerID
		{
			internal CallerIdHolder()
			{
			}
		}
	}
}
