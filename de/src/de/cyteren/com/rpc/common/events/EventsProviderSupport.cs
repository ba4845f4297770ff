/*
 * Turns calls on one Java events interface into calls on every subscribed listener. The
 * constructor builds a java.lang.reflect.Proxy for that interface, and its handler,
 * EventsInvocationHandler, walks the listener set and invokes the same method with the same
 * arguments on each listener, synchronously on the calling thread. Code that raises events calls
 * methods on the proxy from getEventsDistributor as if it were a single listener, while
 * subscribeEvents, unsubscribeEvents and unsubscribeAll change the set. Because the set is
 * copy-on-write, a distribution that is already running keeps iterating the listeners it started
 * with. A failing listener is passed to the exception handler, or logged if there is none, and the
 * other listeners still receive the event.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using ikvm.runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.reflect;
using java.util;
using java.util.concurrent;
using org.apache.commons.lang3;
using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.common.events
{
    [Signature("<EventsInterface:Ljava/lang/Object;>Ljava/lang/Object;Lde/cyteren/com/rpc/common/events/EventsProvider<TEventsInterface;>;")]
    public class EventsProviderSupport : Object, EventsProvider
    {
        /// <summary>
        /// The three static accessors let EventsInvocationHandler read this provider's private log,
        /// listener set and exception handler, each read at call time.
        /// </summary>
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(27)]
        internal static Logger GetLog(EventsProviderSupport a)
        {
            return a.log;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(27)]
        internal static Set GetListeners(EventsProviderSupport a)
        {
            return a.listeners;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(27)]
        internal static EventsProviderExceptionHandler GetExceptionHandler(EventsProviderSupport a)
        {
            return a.exceptionHandler;
        }

        /// <summary>
        /// Never null after construction: it is either the logger passed in or one from LogManager
        /// named after the events interface, and its name also prefixes the proxy's toString.
        /// </summary>
        [Modifiers(Modifiers.Final | Modifiers.Private)]
        private Logger log;

        /// <summary>
        /// A set, so subscribing the same listener twice (by equals) still delivers each event to
        /// it once; every change copies the backing array, so iteration stays valid during
        /// concurrent subscribe and unsubscribe.
        /// </summary>
        [Signature("Ljava/util/Set<TEventsInterface;>;")]
        [Modifiers(Modifiers.Final | Modifiers.Private)]
        private Set listeners;

        /// <summary>
        /// The proxy created once in the constructor; it implements only eventsInterface.
        /// </summary>
        [Signature("TEventsInterface;")]
        [Modifiers(Modifiers.Final | Modifiers.Private)]
        private object distributor;

        /// <summary>
        /// May be null, in which case listener failures are logged as warnings instead.
        /// </summary>
        [Signature("Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;")]
        [Modifiers(Modifiers.Final | Modifiers.Private)]
        private EventsProviderExceptionHandler exceptionHandler;

        [Signature("Ljava/lang/Class<TEventsInterface;>;")]
        [Modifiers(Modifiers.Final | Modifiers.Private)]
        private Class eventsInterface;

        /// <summary>
        /// Returns the same proxy object on every call.
        /// </summary>
        [Signature("()TEventsInterface;")]
        public virtual object getEventsDistributor()
        {
            return distributor;
        }

        [Signature("(Ljava/lang/Class<TEventsInterface;>;)V")]
        [LineNumberTable(new byte[]
        {
            159, 187, 107
        })]
        public EventsProviderSupport(Class eventsInterface)
            : this(eventsInterface, null, null)
        {
        }

        /// <summary>
        /// Rejects null through Validate.notNull. The listener's type is not checked here, so one
        /// that does not implement the interface fails only when an event reaches it, and that
        /// failure goes to the exception handler or log.
        /// </summary>
        [Signature("(TEventsInterface;)V")]
        [LineNumberTable(new byte[]
        {
            64, 114, 111
        })]
        public virtual void subscribeEvents(object listener)
        {
            Validate.notNull(listener, "listener=null", new object[0]);
            listeners.add(listener);
        }

        /// <summary>
        /// Removing a listener that is not subscribed has no effect; a distribution already
        /// iterating its snapshot may still call the removed listener once.
        /// </summary>
        [Signature("(TEventsInterface;)V")]
        [LineNumberTable(new byte[]
        {
            73, 114, 111
        })]
        public virtual void unsubscribeEvents(object listener)
        {
            Validate.notNull(listener, "listener=null", new object[0]);
            listeners.remove(listener);
        }

        /// <summary>
        /// Field order matters: listeners is set before the proxy and handler exist, and
        /// createInvocationHandler runs while exceptionHandler and log are still unassigned, so an
        /// override must not use them there. A null or non-interface class makes createProxy throw,
        /// and construction fails.
        /// </summary>
        [Signature("(Ljava/lang/Class<TEventsInterface;>;Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;Lorg/apache/logging/log4j/Logger;)V")]
        [LineNumberTable(new byte[]
        {
            38, 232, 6, 235, 123, 103, 114, 103,
            99, 142, 135
        })]
        public EventsProviderSupport(Class eventsInterface, EventsProviderExceptionHandler exceptionHandler, Logger log)
        {
            this.listeners = new CopyOnWriteArraySet();
            this.eventsInterface = eventsInterface;
            this.distributor = EventsProviderSupport.createProxy(eventsInterface, this.createInvocationHandler());
            this.exceptionHandler = exceptionHandler;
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
        /// Override point for a subclass that needs different dispatch; it is called once, from the
        /// constructor.
        /// </summary>
        [LineNumberTable(135)]
        protected internal virtual InvocationHandler createInvocationHandler()
        {
            return new EventsProviderSupport.EventsInvocationHandler(this);
        }

        /// <summary>
        /// Checks that the class is non-null and an interface, then builds a proxy for that single
        /// interface bound to the given handler.
        /// </summary>
        [Signature("<Interface:Ljava/lang/Object;>(Ljava/lang/Class<TInterface;>;Ljava/lang/reflect/InvocationHandler;)TInterface;")]
        [LineNumberTable(new byte[]
        {
            91, 114, 127, 17, 108, 99, 139
        })]
        protected internal static object createProxy(Class interfaceClass, InvocationHandler invocationHandler)
        {
            Validate.notNull(interfaceClass, "eventsInterface=null", new object[0]);
            Validate.isTrue(interfaceClass.isInterface(), interfaceClass.getName() + " is not an interface", new object[0]);
            ClassLoader classLoader = interfaceClass.getClassLoader(EventsProviderSupport.GetCallerId());
            // A null loader comes from an interface loaded by the bootstrap loader; the current
            // thread's context loader is used in its place.
            if (classLoader == null)
            {
                classLoader = Thread.currentThread().getContextClassLoader();
            }
            return Proxy.newProxyInstance(classLoader, new Class[] { interfaceClass }, invocationHandler, EventsProviderSupport.GetCallerId());
        }

        [Signature("(Ljava/lang/Class<TEventsInterface;>;Lorg/apache/logging/log4j/Logger;)V")]
        [LineNumberTable(new byte[]
        {
            8, 107
        })]
        public EventsProviderSupport(Class eventsInterface, Logger log)
            : this(eventsInterface, null, log)
        {
        }

        [Signature("(Ljava/lang/Class<TEventsInterface;>;Lde/cyteren/com/rpc/common/events/EventsProviderExceptionHandler<TEventsInterface;>;)V")]
        [LineNumberTable(new byte[]
        {
            22, 107
        })]
        public EventsProviderSupport(Class eventsInterface, EventsProviderExceptionHandler exceptionHandler)
            : this(eventsInterface, exceptionHandler, null)
        {
        }

        /// <summary>
        /// After this, hasSubscribers returns false until the next subscribeEvents; the distributor
        /// proxy stays usable and simply reaches no one.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            81, 109
        })]
        public virtual void unsubscribeAll()
        {
            listeners.clear();
        }

        [LineNumberTable(157)]
        public virtual bool hasSubscribers()
        {
            return !listeners.isEmpty();
        }

        [Signature("()Ljava/lang/Class<TEventsInterface;>;")]
        public virtual Class getEventsInterface()
        {
            return eventsInterface;
        }

        /// <summary>
        /// Creates the ProxyCallerId on first use and reuses it afterwards; createProxy passes it
        /// as the calling context to getClassLoader and Proxy.newProxyInstance.
        /// </summary>
        internal static CallerID GetCallerId()
        {
            if (EventsProviderSupport.callerId == null)
            {
                EventsProviderSupport.callerId = new EventsProviderSupport.ProxyCallerId();
            }
            return EventsProviderSupport.callerId;
        }

        [SpecialName]
        private static CallerID callerId;

        private sealed class ProxyCallerId : CallerID
        {
            internal ProxyCallerId()
            {
            }
        }

        /// <summary>
        /// The handler behind the distributor proxy: it answers the Object methods itself and
        /// forwards every other call to the owner's listeners.
        /// </summary>
        [InnerClass(null, Modifiers.Protected)]
        public class EventsInvocationHandler : Object, InvocationHandler
        {
            [MethodParameters(new Modifiers[]
            {
                Modifiers.Final | Modifiers.Mandated
            })]
            [LineNumberTable(160)]
            protected internal EventsInvocationHandler(EventsProviderSupport owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Invokes the method on each listener in set order and ignores the results.
            /// Method.invoke wraps a listener's own exception in InvocationTargetException, so that
            /// wrapper is what the handler or log receives; throwables that do not map to
            /// java.lang.Exception, such as errors, are rethrown and the remaining listeners miss
            /// the event.
            /// </summary>
            [LineNumberTable(new byte[]
            {
                122, 127, 26, 159, 4, 255, 6, 72,
                226, 57, 97, 109, 150, 223, 27, 101
            })]
            protected internal virtual void sendEvents(Method method, object[] args)
            {
                EventsProviderSupport.GetLog(this.owner).trace("Distributing event " + method.getName() + " to subscribers. (A)");
                Iterator iterator = EventsProviderSupport.GetListeners(this.owner).iterator();
                while (iterator.hasNext())
                {
                    object listener = iterator.next();
                    try
                    {
                        method.invoke(listener, args, EventsProviderSupport.EventsInvocationHandler.GetCallerId());
                    }
                    catch (System.Exception ex)
                    {
                        java.lang.Exception t = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                        if (t == null)
                        {
                            throw;
                        }
                        if (EventsProviderSupport.GetExceptionHandler(this.owner) != null)
                        {
                            EventsProviderSupport.GetExceptionHandler(this.owner).handleException(listener, method, args, t);
                        }
                        else
                        {
                            EventsProviderSupport.GetLog(this.owner).warn("Exception while invoking method " + method.getName() + " of event subscriber.", t);
                        }
                    }
                }
            }

            /// <summary>
            /// Answers hashCode, toString and equals locally so the proxy behaves as an
            /// identity-based object; for a logger named Foo and an identity hash of 31, toString
            /// yields Foo$EventsDistributor@1f. Every other method is distributed, and null is
            /// returned.
            /// </summary>
            [Throws(new string[]
            {
                "java.lang.Throwable"
            })]
            [LineNumberTable(new byte[]
            {
                117, 104
            })]
            public virtual object invoke(object proxy, Method method, object[] args)
            {
                string name = method.getName();
                int argCount = (args == null) ? 0 : args.Length;
                if (argCount == 0 && name == "hashCode")
                {
                    return java.lang.Integer.valueOf(RuntimeHelpers.GetHashCode(proxy));
                }
                if (argCount == 0 && name == "toString")
                {
                    return EventsProviderSupport.GetLog(this.owner).getName() + "$EventsDistributor@" + java.lang.Integer.toHexString(RuntimeHelpers.GetHashCode(proxy));
                }
                // The parameter-type check sends an interface method named equals that takes some
                // other single parameter type on to the listeners.
                if (argCount == 1 && name == "equals" && method.getParameterTypes()[0] == ClassLiteral<java.lang.Object>.Value)
                {
                    return java.lang.Boolean.valueOf(proxy == args[0]);
                }
                this.sendEvents(method, args);
                return null;
            }

            /// <summary>
            /// Lazily created and reused; passed to Method.invoke as the calling context.
            /// </summary>
            internal static CallerID GetCallerId()
            {
                if (EventsProviderSupport.EventsInvocationHandler.callerId == null)
                {
                    EventsProviderSupport.EventsInvocationHandler.callerId = new EventsProviderSupport.EventsInvocationHandler.InvocationCallerId();
                }
                return EventsProviderSupport.EventsInvocationHandler.callerId;
            }

            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal EventsProviderSupport owner;

            [SpecialName]
            private static CallerID callerId;

            internal sealed class InvocationCallerId : CallerID
            {
                internal InvocationCallerId()
                {
                }
            }
        }
    }
}
