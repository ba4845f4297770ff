/*
 * Fans one call out to many listeners: the constructor wraps an EventsInvocationHandler in a
 * java.lang.reflect.Proxy of the events interface, and getEventsDistributor hands out that proxy.
 * A call on the proxy reaches invoke, which answers hashCode, equals and toString itself and
 * passes every other method to sendEvents. sendEvents calls the same method with the same
 * arguments on each listener added by subscribeEvents, one after another on the calling thread. A
 * java.lang.Exception from one listener goes to the exception handler or the log, and the
 * remaining listeners are still called. The nested handler reads the provider's private state
 * through the static Get accessors.
 */
namespace de.cyteren.integration.uci.v30.client.utils;

using System;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc.common.events;
using org.apache.commons.lang3;
using org.apache.logging.log4j;
using System.Runtime.CompilerServices;

/*Supports the implementation of an object that can provide remote event for a certain java interface.
 * 
 * To simplify the handling of the events, a proxy object of the interface class is provided that allows
 * to distribute the events by invoking the interface methods on the subscribers. If an event method is called,
 * all registered subscribers will receive the event method calling for further handling.
 * */
[Signature("<EventsInterface:Ljava/lang/Object;>Ljava/lang/Object;Lde/cyteren/com/rpc/common/events/EventsProvider<TEventsInterface;>;")]
public class EventsProviderSupport : global::java.lang.Object, EventsProvider
{
	[Modifiers(Modifiers.Private | Modifiers.Final)]
	private org.apache.logging.log4j.Logger log;

	[Modifiers(Modifiers.Private | Modifiers.Final)]
	[Signature("Ljava/util/Set<TEventsInterface;>;")]
	private global::java.util.Set listeners;

	[Modifiers(Modifiers.Private | Modifiers.Final)]
	[Signature("TEventsInterface;")]
	private object distributor;

	/// <summary>
	/// May be null, as the shorter constructors pass; sendEvents then only logs a warning for a
	/// failing listener.
	/// </summary>
	[Modifiers(Modifiers.Private | Modifiers.Final)]
	[Signature("Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;")]
	private EventsProviderExceptionHandler exceptionHandler;

	[Modifiers(Modifiers.Private | Modifiers.Final)]
	[Signature("Ljava/lang/Class<TEventsInterface;>;")]
	private global::java.lang.Class eventsInterface;

	private sealed class ProviderCallerId : CallerID
	{
		internal ProviderCallerId()
		{
		}
	}

	[SpecialName]
	private static CallerID providerCallerId;

	/// <summary>
	/// Protected, so a subclass can return its own handler from createInvocationHandler or override
	/// sendEvents.
	/// </summary>
	[InnerClass(null, Modifiers.Protected)]
	public class EventsInvocationHandler : global::java.lang.Object, global::java.lang.reflect.InvocationHandler
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal EventsProviderSupport provider;

		internal sealed class HandlerCallerId : CallerID
		{
			internal HandlerCallerId()
			{
			}
		}

		[SpecialName]
		private static CallerID handlerCallerId;

		[MethodParameters(new Modifiers[] { Modifiers.Final | Modifiers.Mandated })]
		[LineNumberTable(163)]
		protected internal EventsInvocationHandler(EventsProviderSupport provider)
		{
			this.provider = provider;
		}

		[Throws(new[]
		{
			"java.lang.Throwable"
		})]
		[LineNumberTable(new byte[]
		{
			120, 104
		})]
		public virtual object invoke(object proxy, global::java.lang.reflect.Method method, object[] args)
		{
			// A java.lang.reflect.Proxy routes only hashCode, equals and toString of the Object
			// methods to the handler; answering them here keeps them away from the listeners and
			// lets the proxy sit in hash sets and logs.
			if ("java.lang.Object".Equals(method.getDeclaringClass().getName()))
			{
				string name = method.getName();
				if ("hashCode".Equals(name))
				{
					return global::java.lang.Integer.valueOf(RuntimeHelpers.GetHashCode(proxy));
				}
				if ("equals".Equals(name))
				{
					// Identity, not equality: true only when the argument is this same proxy
					// object.
					return global::java.lang.Boolean.valueOf(proxy == args[0]);
				}
				if ("toString".Equals(name))
				{
					// An interface named x.Events with identity hash 255 gives "x.Events@ff".
					return new global::java.lang.StringBuilder().append(provider.getEventsInterface().getName()).append("@").append(global::java.lang.Integer.toHexString(RuntimeHelpers.GetHashCode(proxy))).toString();
				}
			}
			// The result is always null, so listener return values are dropped; a proxy throws
			// NullPointerException at the caller when null comes back for a primitive return type,
			// so event methods fit as void.
			sendEvents(method, args);
			return null;
		}

		[LineNumberTable(new byte[]
		{
			125, 127, 26, 159, 4, 255, 6, 72,
			226, 57, 97, 109, 150, 223, 27, 101
		})]
		protected internal virtual void sendEvents(global::java.lang.reflect.Method method, object[] args)
		{
			EventsProviderSupport.GetLog(provider).trace(new global::java.lang.StringBuilder().append("Distributing event ").append(method.getName()).append(" to subscribers. (C)").toString());
			global::java.util.Iterator iterator;
			// The iterator walks a snapshot of the copy-on-write set, so listeners added or
			// removed during a distribution only take part in the next one; they are called in
			// subscription order.
			for (iterator = EventsProviderSupport.GetListeners(provider).iterator(); iterator.hasNext();)
			{
				object obj = iterator.next();
				try
				{
					// The same args array goes to every listener, so a listener that changes an
					// element changes what later listeners receive.
					method.invoke(obj, args, GetHandlerCallerId());
				}
				catch (global::System.Exception rootCauseThrowable) when (ByteCodeHelper.MapException<global::System.Exception>(rootCauseThrowable, ByteCodeHelper.MapFlags.None) is global::java.lang.Exception)
				{
					// Reflection wraps an exception thrown by the listener in
					// InvocationTargetException, so the handler or log receives that wrapper and
					// the listener's own exception is its getCause().
					global::java.lang.Exception ex = ByteCodeHelper.MapException<global::java.lang.Exception>(rootCauseThrowable, ByteCodeHelper.MapFlags.None);
					global::java.lang.Exception cause = ex;
					if (EventsProviderSupport.GetExceptionHandler(provider) != null)
					{
						EventsProviderSupport.GetExceptionHandler(provider).handleException(obj, method, args, cause);
					}
					else
					{
						EventsProviderSupport.GetLog(provider).warn(new global::java.lang.StringBuilder().append("Exception while invoking method ").append(method.getName()).append(" of event subscriber.").toString(), cause);
					}
				}
			}
		}

		internal static CallerID GetHandlerCallerId()
		{
			if (EventsProviderSupport.EventsInvocationHandler.handlerCallerId == null)
			{
				EventsProviderSupport.EventsInvocationHandler.handlerCallerId = new EventsProviderSupport.EventsInvocationHandler.HandlerCallerId();
			}
			return EventsProviderSupport.EventsInvocationHandler.handlerCallerId;
		}
	}

	/// <summary>
	/// These three static accessors let the nested handler read the provider's private fields.
	/// </summary>
	[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
	[LineNumberTable(30)]
	internal static Logger GetLog(EventsProviderSupport support)
	{
		return support.log;
	}

	[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
	[LineNumberTable(30)]
	internal static global::java.util.Set GetListeners(EventsProviderSupport support)
	{
		return support.listeners;
	}

	[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
	[LineNumberTable(30)]
	internal static EventsProviderExceptionHandler GetExceptionHandler(EventsProviderSupport support)
	{
		return support.exceptionHandler;
	}

	[LineNumberTable(new byte[]
	{
		41, 232, 6, 235, 123, 103, 114, 103,
		99, 142, 135
	})]
	[Signature("(Ljava/lang/Class<TEventsInterface;>;Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;Lorg/apache/logging/log4j/Logger;)V")]
	public EventsProviderSupport(global::java.lang.Class eventsInterface, EventsProviderExceptionHandler exceptionHandler, Logger log)
	{
		// A copy-on-write set: a listener equal to one already present is not added twice, and
		// iteration needs no lock while other threads subscribe.
		listeners = (global::java.util.Set)new global::java.util.concurrent.CopyOnWriteArraySet();
		this.eventsInterface = eventsInterface;
		// createInvocationHandler is virtual and runs here, inside the constructor, so an override
		// runs while exceptionHandler and log are still unset. createProxy throws here for a null
		// eventsInterface or a class that is not an interface.
		distributor = createProxy(eventsInterface, createInvocationHandler());
		this.exceptionHandler = exceptionHandler;
		// A null log gives a logger named after the events interface class.
		if (log == null)
		{
			this.log = LogManager.getLogger(eventsInterface);
		}
		else
		{
			this.log = log;
		}
	}

	/// <summary>
	/// The shorter constructors pass null for the handler, the logger or both, which the main
	/// constructor resolves.
	/// </summary>
	[Signature("(Ljava/lang/Class<TEventsInterface;>;)V")]
	[LineNumberTable(new byte[]
	{
		159, 190, 107
	})]
	public EventsProviderSupport(global::java.lang.Class eventsInterface)
		: this(eventsInterface, null, null)
	{
	}

	[Signature("(Ljava/lang/Class<TEventsInterface;>;Lorg/apache/logging/log4j/Logger;)V")]
	[LineNumberTable(new byte[]
	{
		11, 107
	})]
	public EventsProviderSupport(global::java.lang.Class eventsInterface, Logger log)
		: this(eventsInterface, null, log)
	{
	}

	[LineNumberTable(new byte[]
	{
		25, 107
	})]
	[Signature("(Ljava/lang/Class<TEventsInterface;>;Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;)V")]
	public EventsProviderSupport(global::java.lang.Class eventsInterface, EventsProviderExceptionHandler exceptionHandler)
		: this(eventsInterface, exceptionHandler, null)
	{
	}

	/// <summary>
	/// Returns the one proxy built by the constructor; calling its methods delivers the event
	/// synchronously to all current listeners.
	/// </summary>
	[Signature("()TEventsInterface;")]
	public virtual object getEventsDistributor()
	{
		return distributor;
	}

	/// <summary>
	/// A null listener throws from Validate.notNull; subscribing a listener twice leaves one entry,
	/// so it receives each event once.
	/// </summary>
	[Signature("(TEventsInterface;)V")]
	[LineNumberTable(new byte[]
	{
		67, 114, 111
	})]
	public virtual void subscribeEvents(object listener)
	{
		Validate.notNull(listener, "listener=null", new object[0]);
		listeners.add(listener);
	}

	/// <summary>
	/// Matches by equals; removing a listener that was never subscribed changes nothing.
	/// </summary>
	[Signature("(TEventsInterface;)V")]
	[LineNumberTable(new byte[]
	{
		76, 114, 111
	})]
	public virtual void unsubscribeEvents(object listener)
	{
		Validate.notNull(listener, "listener=null", new object[0]);
		listeners.remove(listener);
	}

	[LineNumberTable(new byte[]
	{
		84, 109
	})]
	public virtual void unsubscribeAll()
	{
		listeners.clear();
	}

	/// <summary>
	/// False right after construction or unsubscribeAll, until a listener is subscribed again.
	/// </summary>
	[LineNumberTable(160)]
	public virtual bool hasSubscribers()
	{
		return !listeners.isEmpty();
	}

	internal static CallerID GetProviderCallerId()
	{
		if (EventsProviderSupport.providerCallerId == null)
		{
			EventsProviderSupport.providerCallerId = new EventsProviderSupport.ProviderCallerId();
		}
		return EventsProviderSupport.providerCallerId;
	}

	/// <summary>
	/// Static, so subclasses can build further proxies with their own handlers. An interface loaded
	/// by the bootstrap loader reports a null class loader, so the thread's context loader is used
	/// in its place.
	/// </summary>
	[LineNumberTable(new byte[]
	{
		94, 114, 127, 17, 108, 99, 139
	})]
	[Signature("<Interface:Ljava/lang/Object;>(Ljava/lang/Class<TInterface;>;Ljava/lang/reflect/InvocationHandler;)TInterface;")]
	protected internal static object createProxy(global::java.lang.Class interfaceClass, global::java.lang.reflect.InvocationHandler invocationHandler)
	{
		Validate.notNull(interfaceClass, "eventsInterface=null", new object[0]);
		Validate.isTrue(interfaceClass.isInterface(), new global::java.lang.StringBuilder().append(interfaceClass.getName()).append(" is not an interface").toString(), new object[0]);
		object obj = interfaceClass.getClassLoader(GetProviderCallerId());
		if (obj == null)
		{
			obj = global::java.lang.Thread.currentThread().getContextClassLoader();
		}
		return (object)global::java.lang.reflect.Proxy.newProxyInstance((global::java.lang.ClassLoader)obj, new global::java.lang.Class[]
		{
			interfaceClass
		}, invocationHandler, GetProviderCallerId());
	}

	/// <summary>
	/// Override point for a different handler; it is called once, from the constructor, before the
	/// subclass's constructor body runs.
	/// </summary>
	[LineNumberTable(138)]
	protected internal virtual global::java.lang.reflect.InvocationHandler createInvocationHandler()
	{
		return new EventsProviderSupport.EventsInvocationHandler(this);
	}

	[Signature("()Ljava/lang/Class<TEventsInterface;>;")]
	public virtual global::java.lang.Class getEventsInterface()
	{
		return eventsInterface;
	}
}
