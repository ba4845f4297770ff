/*
 * Stands in for a transport without connecting anywhere: open and close do nothing, and
 * subscription and listener registration calls are only logged. getUcpRequests returns a proxy for
 * the requested interface whose every call logs the interface, method name and parameters and then
 * returns null. All output goes to a logger named after this class with the constructor's
 * description appended.
 */
using de.cyteren.com.rpc.common;
using IKVM.Runtime;
using java.lang;
using java.lang.reflect;
using org.apache.logging.log4j;

namespace de.cyteren.integration.uci.v30.client.transport.logging
{
  public class LoggingDummyUcpTransport : object, UcpTransport
  {


    private Logger log;

    private static ikvm.@internal.CallerID callerId;

    internal LoggingDummyUcpTransport(string description)
		{
			// For a description "test" the logger name is this class's full name followed by
			// ".test", so separate instances can be told apart in the log.
			log = LogManager.getLogger(new StringBuilder().append(ClassLiteral<LoggingDummyUcpTransport>.Value.getName()).append(".").append(description).toString());
		}

    public virtual void close()
		{
		}

    public virtual void open()
		{
		}

    public virtual void subscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			log.info(new StringBuilder().append(".subscribeUcpTransportEvents(").append((object)listener).append(")").toString());
		}

    public virtual void unsubscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			log.info(new StringBuilder().append(".unsubscribeUcpTransportEvents(").append((object)listener).append(")").toString());
		}

    /// <exception cref="UcpConnectionFailedException"></exception>
    public virtual void registerUcpEventListener(object listener, Class eventsInterface)
		{
			this.log.info(new StringBuilder().append(".registerUcpEventListener(").append(Object.instancehelper_toString(listener)).append(", ").append(eventsInterface.getName()).append(")").toString());
		}

    public virtual void unregisterUcpEventListener(Class eventsInterface)
		{
			this.log.info(new StringBuilder().append(".unregisterUcpEventListener(").append(eventsInterface.getName()).append(")").toString());
		}

    /// <exception cref="UcpConnectionFailedException"></exception>
    public virtual object getUcpRequests(Class requestsInterface)
		{
			// A new handler and proxy are created on each call; nothing is cached per interface.
			return Proxy.newProxyInstance(Thread.currentThread().getContextClassLoader(), new Class[1]
			{
        requestsInterface
			}, (InvocationHandler)new LoggingDummyUcpTransport.RequestInvocationHandler(this, requestsInterface), GetCallerId());
		}

    /// <summary>
    /// Gives the nested handler access to the owner's private logger.
    /// </summary>
    internal static Logger GetLog(LoggingDummyUcpTransport transport)
		{
			return transport.log;
		}

    internal static ikvm.@internal.CallerID GetCallerId()
    {
      // Created on first use and reused for every proxy this class creates.
      if (callerId == null)
        callerId = new LoggingCallerIdHolder();
      return callerId;
    }

    internal class RequestInvocationHandler : object, InvocationHandler
    {
      internal Class requestsInterface;
      internal LoggingDummyUcpTransport owner;

      internal RequestInvocationHandler(LoggingDummyUcpTransport owner, Class requestsInterface)
      {
        this.owner = owner;
        this.requestsInterface = requestsInterface;
      }

      /// <exception cref="Throwable"></exception>
      public virtual object invoke(object proxy, Method method, object[] args)
      {
        // Logs a line such as ".Iface.method(params)", with the arguments formatted by
        // LoggingUtils.
        LoggingDummyUcpTransport.GetLog(this.owner).info(new StringBuilder().append(".").append(this.requestsInterface.getName()).append(".").append(method.getName()).append("(").append(LoggingUtils.rpcParametersToString(args)).append(")").toString());
        // No request is performed, so every call on the proxy returns null.
        return (object)null;
      }
    }

    private sealed class LoggingCallerIdHolder : ikvm.@internal.CallerID
    {
      internal LoggingCallerIdHolder()
      {
      }
    }
  }
}
