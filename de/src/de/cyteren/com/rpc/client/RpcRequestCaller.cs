/*
 * Turns each call on a dynamic proxy of an RPC interface into an OutgoingRequest and runs it
 * through a per-request interceptor chain that ends in a processor from the factory; methods
 * declared by Object run on this handler instead. The chain is built fresh each time from the
 * client's interceptors, this caller's own interceptors, asynchronous and value-translation
 * interceptors, the event interceptor and one logging interceptor shared by every caller.
 * Subscribed listeners hear when a request is created, sent, returned, finished or failed, and
 * separate event supports pass file upload and download events into the value-translation
 * interceptor. On failure the exception is unwrapped, passed through an exception converter and
 * replaced if the proxy method could not legally throw it.
 */
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.reflect;
using java.util;
using org.apache.commons.lang3;

namespace de.cyteren.com.rpc.client
{
    [Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Ljava/lang/reflect/InvocationHandler;")]
    public class RpcRequestCaller : Object, InvocationHandler
    {
        /// <summary>
        /// Callbacks for one request's life: requestCreated before the chain runs, requestSending
        /// and requestReturned around the rest of the chain, then requestFinished on success or
        /// requestError on failure.
        /// </summary>
        [Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
        public interface OutgoingRequestEventListener
        {
            [Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
            void requestSending(OutgoingRequest or);

            [Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
            void requestReturned(OutgoingRequest or);

            [Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
            void requestCreated(OutgoingRequest or);

            [Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
            void requestFinished(OutgoingRequest or);

            [Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)V")]
            void requestError(OutgoingRequest or);
        }

        /// <summary>
        /// Bridges chain progress into the listener events; invoke places it after the asynchronous
        /// and value-translation interceptors and before the logging interceptor, so its events
        /// bracket only the remaining links and the processor.
        /// </summary>
        [InnerClass(null, Modifiers.Private)]
        [Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<TTransportToken;>;")]
        [Implements(new string[] { "de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor" })]
        internal class EventsRequestInterceptor : Object, de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor, de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
        {
            // Gives the inner interceptor access to the caller's eventsSupport.
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal RpcRequestCaller Owner;

            [MethodParameters(new Modifiers[] { Modifiers.Final | Modifiers.Synthetic })]
            [LineNumberTable(400)]
            internal EventsRequestInterceptor(RpcRequestCaller a)
            {
                this.Owner = a;
            }

            [LineNumberTable(new byte[] { 161, 34, 155, 138, 123, 35, 98, 98 })]
            [Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
            [Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
            public virtual void interceptRequest(OutgoingRequest a, de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink b)
            {
                ((OutgoingRequestEventListener)this.Owner.eventsSupport.getEventsDistributor()).requestSending(a);
                // The finally pairs every requestSending with requestReturned, even when
                // processing further down the chain throws; the exception still propagates to
                // invoke.
                try
                {
                    b.processRequest();
                }
                finally
                {
                    ((OutgoingRequestEventListener)this.Owner.eventsSupport.getEventsDistributor()).requestReturned(a);
                }
            }

            // Generic overload used through the common interceptor interface; it casts the request
            // and forwards to the typed overload above.
            [Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
            [MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic })]
            [LineNumberTable(400)]
            public virtual void interceptRequest(de.cyteren.com.rpc.common.RpcRequest a, de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink b)
            {
                interceptRequest((OutgoingRequest)a, b);
            }
        }

        /// <summary>
        /// The CallerID instance this class passes to its reflective calls; a single one is created
        /// lazily by GetOrCreateCallerId.
        /// </summary>
        private sealed class DefaultCallerId : CallerID
        {
            internal DefaultCallerId()
            {
            }
        }

        /// <summary>
        /// One instance, created in the static constructor, is shared by all callers and always
        /// appended last to every chain.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
        private static de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor loggingRequestInterceptor;

        /// <summary>
        /// Holds the OutgoingRequestEventListener subscribers; its distributor is cast to the
        /// listener interface and each notification is made on it.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/client/RpcRequestCaller$OutgoingRequestEventListener<TTransportToken;>;>;")]
        private de.cyteren.com.rpc.common.events.EventsProviderSupport eventsSupport;

        /// <summary>
        /// Target address for every request this caller creates; checked for null in the
        /// constructor.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Signature("TTransportToken;")]
        private de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken;

        /// <summary>
        /// Passed to OutgoingRequest.createRequestWithPrefix for each call; unlike the other
        /// constructor arguments it is not null-checked.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private string rpcNamePrefix;

        /// <summary>
        /// Asked for a new processor for every request, which becomes the end of that request's
        /// chain.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Signature("Lde/cyteren/com/rpc/client/OutgoingRequestProcessorFactory<TTransportToken;>;")]
        private OutgoingRequestProcessorFactory processorFactory;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Signature("Ljava/lang/Class<*>;")]
        private Class rpcInterface;

        /// <summary>
        /// Supplies the client-wide interceptors that run first and the fallback exception
        /// converter.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Signature("Lde/cyteren/com/rpc/client/RpcClientBase<TTransportToken;>;")]
        private RpcClientBase rpcClient;

        /// <summary>
        /// This caller's own interceptors, newest first; each chain copies them, so changes affect
        /// only later requests.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Signature("Ljava/util/List<Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;>;")]
        private List requestInterceptors;

        /// <summary>
        /// Created once in the constructor and reused in every request's chain.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Signature("Lde/cyteren/com/rpc/client/RpcRequestCaller<TTransportToken;>.EventsRequestInterceptor;")]
        private RpcRequestCaller.EventsRequestInterceptor eventsRequestInterceptor;

        /// <summary>
        /// Its distributor is handed to the value-translation interceptor as the download listener.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/services/filetransfer/FileTransferEventListener;>;")]
        private de.cyteren.com.rpc.common.events.EventsProviderSupport downloadEventsSupport;

        /// <summary>
        /// Its distributor is handed to the value-translation interceptor as the upload listener.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Signature("Lde/cyteren/com/rpc/common/events/EventsProviderSupport<Lde/cyteren/com/rpc/services/filetransfer/FileTransferEventListener;>;")]
        private de.cyteren.com.rpc.common.events.EventsProviderSupport uploadEventsSupport;

        /// <summary>
        /// Optional per-caller converter; when null, findExceptionConverter falls back to the
        /// client's converter.
        /// </summary>
        [Signature("Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;")]
        private RpcExceptionConverter exceptionConverter;

        private static CallerID callerId;

        [Signature("(Lde/cyteren/com/rpc/client/RpcClientBase<TTransportToken;>;Ljava/lang/String;TTransportToken;Lde/cyteren/com/rpc/client/OutgoingRequestProcessorFactory<TTransportToken;>;Ljava/lang/Class<*>;)V")]
        [LineNumberTable(new byte[]
        {
            21, 232, 43, 240, 73, 107, 141, 144,
            240, 72, 114, 114, 115, 115, 103, 103,
            104, 104, 103
        })]
        public RpcRequestCaller(RpcClientBase rpcClient, string rpcNamePrefix, de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken, OutgoingRequestProcessorFactory processorFactory, Class rpcInterface)
        {
            // Collections and event supports are created before validation, so they exist even
            // though a failed check ends construction.
            eventsSupport = new de.cyteren.com.rpc.common.events.EventsProviderSupport(ClassLiteral<OutgoingRequestEventListener>.Value);
            requestInterceptors = new ArrayList();
            eventsRequestInterceptor = new RpcRequestCaller.EventsRequestInterceptor(this);
            downloadEventsSupport = new de.cyteren.com.rpc.common.events.EventsProviderSupport(ClassLiteral<de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener>.Value);
            uploadEventsSupport = new de.cyteren.com.rpc.common.events.EventsProviderSupport(ClassLiteral<de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener>.Value);
            // Validate.notNull throws NullPointerException with the given message; rpcNamePrefix
            // is the only argument left unchecked.
            Validate.notNull(rpcClient, "rpcClient=null", new object[0]);
            Validate.notNull(targetTransportToken, "targetTransportToken=null", new object[0]);
            Validate.notNull(processorFactory, "processorFactory=null", new object[0]);
            Validate.notNull(rpcInterface, "rpcInterface=null", new object[0]);
            this.targetTransportToken = targetTransportToken;
            this.rpcNamePrefix = rpcNamePrefix;
            this.processorFactory = processorFactory;
            this.rpcInterface = rpcInterface;
            this.rpcClient = rpcClient;
        }

        [Signature("(Lde/cyteren/com/rpc/client/RpcRequestCaller$OutgoingRequestEventListener<TTransportToken;>;)V")]
        [LineNumberTable(new byte[] { 160, 233, 110 })]
        public virtual void subscribeEvents(OutgoingRequestEventListener listener)
        {
            eventsSupport.subscribeEvents(listener);
        }

        /// <summary>
        /// Binds the request, a fresh processor and the ordered interceptor list into a chain;
        /// calling processRequest on it walks the interceptors and ends at the processor.
        /// </summary>
        [Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
        [Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChain<Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;>;")]
        [LineNumberTable(new byte[] { 78, 108, 51 })]
        private de.cyteren.com.rpc.common.interceptor.RequestInterceptorChain prepareRequestInterceptorChain(OutgoingRequest request)
        {
            return new de.cyteren.com.rpc.common.interceptor.RequestInterceptorChain(request, processorFactory.createOutgoingRequestProcessor(), prepareRequestInterceptors(request));
        }

        /// <summary>
        /// Prefers the converter set on this caller, else asks the client; the result can still be
        /// null, which invokeExceptionConverter treats as "leave the exception as is".
        /// </summary>
        [Signature("()Lde/cyteren/com/rpc/client/RpcExceptionConverter<TTransportToken;>;")]
        [LineNumberTable(new byte[]
        {
            160, 170, 104, 135
        })]
        private RpcExceptionConverter findExceptionConverter()
        {
            RpcExceptionConverter rpcExceptionConverter = exceptionConverter;
            if (rpcExceptionConverter != null)
            {
                return rpcExceptionConverter;
            }
            return rpcClient.getExceptionConverter();
        }

        /// <summary>
        /// Entry point for every proxy call; the result is read from the request after the chain
        /// completes, and every failure goes through the unpack, convert and throwability steps
        /// below.
        /// </summary>
        [Throws(new string[] { "java.lang.Throwable" })]
        [LineNumberTable(new byte[]
        {
            42, 114, 174, 122, 166, 150, 98, 134,
            102, 102, 118, 127, 2, 98, 118, 106,
            139, 106, 106, 134, 172
        })]
        public virtual object invoke(object proxy, Method rpcMethod, object[] parameters)
        {
            // Methods declared by Object, such as toString or hashCode, run reflectively on this
            // handler rather than being sent as RPC requests.
            if (Object.instancehelper_equals(rpcMethod.getDeclaringClass(), ClassLiteral<Object>.Value))
            {
                return rpcMethod.invoke(this, parameters, GetOrCreateCallerId());
            }
            // Built outside the try, so a failure here reaches the proxy caller unchanged and
            // fires no requestError.
            OutgoingRequest result = OutgoingRequest.createRequestWithPrefix(rpcNamePrefix, rpcInterface, rpcMethod, parameters, targetTransportToken, rpcClient);
            de.cyteren.com.rpc.common.interceptor.RequestInterceptorChain requestInterceptorChain;
            Exception ex4;
            try
            {
                ((OutgoingRequestEventListener)eventsSupport.getEventsDistributor()).requestCreated(result);
                requestInterceptorChain = prepareRequestInterceptorChain(result);
                requestInterceptorChain.processRequest();
                // Checked before requestFinished, so a type mismatch makes the call fire
                // requestError instead of requestFinished.
                validateReturnValueType(result);
                ((OutgoingRequestEventListener)eventsSupport.getEventsDistributor()).requestFinished(result);
                return result.getReturnValue();
            }
            catch (System.Exception ex2)
            {
                // When mapping yields null the original exception is rethrown at once, skipping
                // the error event and the conversion steps.
                ex4 = ByteCodeHelper.MapException<Exception>(ex2, ByteCodeHelper.MapFlags.None);
                if (ex4 == null)
                {
                    throw;
                }
            }
            ((OutgoingRequestEventListener)eventsSupport.getEventsDistributor()).requestError(result);
            // Example: the server wraps an IOException in an RpcException coded
            // APPLICATION_EXCEPTION; unpacking yields the IOException, and if no converter exists
            // and the method declares IOException, that IOException is thrown.
            System.Exception ex5 = unpackApplicationException(ex4, rpcMethod);
            ex5 = invokeExceptionConverter(ex5, result);
            // If the converted exception is not allowed, the exception as caught is tried next,
            // and only when neither fits is a runtime wrapper created.
            if (!canBeThrown(ex5, rpcMethod))
            {
                if (canBeThrown(ex4, rpcMethod))
                {
                    ex5 = ex4;
                }
                else
                {
                    ex5 = createRpcRuntimeException(ex4, ex5);
                }
            }
            throw ex5;
        }

        /// <summary>
        /// Returns the input unchanged when no converter exists; otherwise each converter failure
        /// is replaced by an EXCEPTION_CONVERTER_ERROR RpcException, whose throwability invoke
        /// checks again.
        /// </summary>
        [Signature("(Ljava/lang/Throwable;Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)Ljava/lang/Throwable;")]
        [LineNumberTable(new byte[]
        {
            83, 103, 130, 134, 137, 99, 144, 110,
            byte.MaxValue, 4, 71, 226, 61, 97, 206
        })]
        private System.Exception invokeExceptionConverter(System.Exception result, OutgoingRequest request)
        {
            RpcExceptionConverter rpcExceptionConverter = findExceptionConverter();
            var a = result;
            if (rpcExceptionConverter != null)
            {
                try
                {
                    a = rpcExceptionConverter.convertExceptionToBeThrownOnProxy(result, request);
                    if (a == null)
                    {
                        // A null from the converter is wrapped around the exception it was given,
                        // so the cause is kept.
                        a = new RpcException(RpcException.Codes.Client.EXCEPTION_CONVERTER_ERROR, "RpcExceptionConverter returned null instead of a valid Throwable.", result);
                    }
                    else if (!canBeThrown(a, request.getRpcMethod()))
                    {
                        // Here the converter's own result becomes the cause, not the input.
                        a = new RpcException(RpcException.Codes.Client.EXCEPTION_CONVERTER_ERROR, "Throwable returned by RpcExceptionConverter cannot be thrown from proxy method.", a);
                    }

                    return a;
                }
                catch (System.Exception ex)
                {
                    // Exceptions the mapping cannot represent leave this method uncaught.
                    if (ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
                    {
                        throw;
                    }
                }
                // A converter that throws is replaced by an error wrapping the exception it was
                // given; what it threw is not kept.
                a = new RpcException(RpcException.Codes.Client.EXCEPTION_CONVERTER_ERROR, "RpcExceptionConverter did throw an exception.", result);
            }

            return a;
        }

        /// <summary>
        /// Returns the cause only for RpcExceptions with one of the three listed codes and a
        /// non-null cause; anything else, including such an RpcException without a cause, is
        /// returned as is.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            160, 66, 104, 167, 106, 106, 105, 103,
            99, 194
        })]
        [Throws(new string[] { "java.lang.Throwable" })]
        private static System.Exception unpackApplicationException(Exception ex, Method method)
        {
            if (ex is RpcException)
            {
                var ex2 = (RpcException)ex;
                if (ex2.getCode() == RpcException.Codes.Server.APPLICATION_EXCEPTION || ex2.getCode() == RpcException.Codes.Server.PREPARED_CLIENT_THROWABLE || ex2.getCode() == RpcException.Codes.Client.PREPARED_CLIENT_THROWABLE)
                {
                    var cause = ex2.getCause();
                    if (cause != null)
                    {
                        return cause;
                    }
                }
            }
            return ex;
        }

        /// <summary>
        /// Any RuntimeException passes; otherwise the exception's class must be assignable to a
        /// type in the method's throws list, so a FileNotFoundException passes for a method
        /// declaring IOException.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            160, 83, 104, 130, 103, 117, 106, 2,
            230, 69
        })]
        private static bool canBeThrown(System.Exception ex, Method method)
        {
            if (ex is RuntimeException)
            {
                return true;
            }
            var exceptionClass = Object.instancehelper_getClass(ex);
            var exceptionTypes = method.getExceptionTypes();
            var num = exceptionTypes.Length;
            for (int i = 0; i < num; i++)
            {
                var clazz2 = exceptionTypes[i];
                if (clazz2.isAssignableFrom(exceptionClass))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A caught RpcException takes precedence as the wrapped value; otherwise a converted
        /// RpcException is wrapped, and if neither is an RpcException the converted exception is
        /// returned unchanged.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            107, 104, 141, 104, 141
        })]
        private System.Exception createRpcRuntimeException(Exception applicationException, System.Exception result)
        {
            if (result is RpcException)
            {
                result = new RpcRuntimeException((RpcException)result);
            }
            if (applicationException is RpcException)
            {
                result = new RpcRuntimeException((RpcException)applicationException);
            }
            return result;
        }

        /// <summary>
        /// Fixed order per request: client interceptors, this caller's interceptors, asynchronous,
        /// value translation, events, logging. A new list is built each time, so the shared fields
        /// are not modified here.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            118, 102, 114, 109, 109, 104, 58, 139,
            109, 108
        })]
        [Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
        [Signature("(Lde/cyteren/com/rpc/client/OutgoingRequest<TTransportToken;>;)Ljava/util/List<Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;>;")]
        private List prepareRequestInterceptors(OutgoingRequest request)
        {
            var linkedList = new LinkedList();
            linkedList.addAll(rpcClient.getRequestInterceptors());
            linkedList.addAll(requestInterceptors);
            // Created per request because these interceptors are built from the request itself.
            linkedList.add(de.cyteren.com.rpc.client.interceptor.AsynchronousRequestInterceptor.createInterceptorForRequest(request));
            linkedList.add(de.cyteren.com.rpc.client.interceptor.ValueTranslationRequestInterceptor.createInterceptorForRequest(request, (de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener)downloadEventsSupport.getEventsDistributor(), (de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener)uploadEventsSupport.getEventsDistributor()));
            linkedList.add(eventsRequestInterceptor);
            linkedList.add(loggingRequestInterceptor);
            return linkedList;
        }

        /// <summary>
        /// Reduces the generic return type to a class, then compares it with the actual value;
        /// mismatches raise RETURN_TYPE_MISMATCH.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            160, 96, 145, 104, 118, 146, 186, 140,
            137, 114, 186
        })]
        [Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
        [Signature("(Lde/cyteren/com/rpc/common/RpcRequest<*>;)V")]
        private static void validateReturnValueType(de.cyteren.com.rpc.common.RpcRequest request)
        {
            var classOfType = de.cyteren.com.rpc.common.ReflectionUtils.getClassOfType(request.getRpcMethod().getGenericReturnType());
            if (request.getReturnValue() == null)
            {
                // Null is accepted for reference types and for void; for a primitive such as int
                // the check fails, since null cannot be unboxed into it.
                if (!classOfType.isPrimitive() || classOfType == Void.TYPE)
                {
                    return;
                }
                var detailMessage = new StringBuilder().append("RPC server returned null instead of a primitive of type: ").append(classOfType.getName()).toString();
                throw new RpcException(RpcException.Codes.Client.RETURN_TYPE_MISMATCH, detailMessage);
            }
            else
            {
                var clazz = Object.instancehelper_getClass(request.getReturnValue());
                // The comparison is left to ReflectionUtils, which receives the expected class and
                // the actual value's class.
                if (de.cyteren.com.rpc.common.ReflectionUtils.isActualClassCompatibleToExpectedClass(classOfType, clazz))
                {
                    return;
                }
                var detailMessage2 = new StringBuilder().append("RPC server returned wrong result type: ").append(clazz.getName()).toString();
                throw new RpcException(RpcException.Codes.Client.RETURN_TYPE_MISMATCH, detailMessage2);
            }
        }

        /// <summary>
        /// Null is rejected; an interceptor already present by equals is ignored, and new ones go
        /// to the front, so adding A then B gives B before A.
        /// </summary>
        [Signature("(Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;)V")]
        [LineNumberTable(new byte[] { 160, 123, 114, 110, 143 })]
        public virtual void addRpcRequestInterceptor(de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor interceptor)
        {
            Validate.notNull(interceptor, "interceptor=null", new object[0]);
            if (!requestInterceptors.contains(interceptor))
            {
                requestInterceptors.add(0, interceptor);
            }
        }

        /// <summary>
        /// Null is rejected; removing an interceptor that is absent leaves the list unchanged.
        /// </summary>
        [Signature("(Lde/cyteren/com/rpc/client/interceptor/OutgoingRequestInterceptor<-TTransportToken;>;)V")]
        [LineNumberTable(new byte[] { 160, 137, 114, 111 })]
        public virtual void removeRpcRequestInterceptor(de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor interceptor)
        {
            Validate.notNull(interceptor, "interceptor=null", new object[0]);
            requestInterceptors.remove(interceptor);
        }

        /// <summary>
        /// Recovers this handler from a proxy so callers can reach its subscription and interceptor
        /// methods; any other handler type gives IllegalArgumentException.
        /// </summary>
        [Throws(new string[] { "java.lang.IllegalArgumentException" })]
        [Signature("(Ljava/lang/Object;)Lde/cyteren/com/rpc/client/RpcRequestCaller<*>;")]
        [LineNumberTable(new byte[] { 160, 152, 114, 108, 104, 144 })]
        public static RpcRequestCaller getRequestCallerFromProxy(object rpcProxy)
        {
            Validate.notNull(rpcProxy, "rpcProxy=null", new object[0]);
            InvocationHandler handler = Proxy.getInvocationHandler(rpcProxy, GetOrCreateCallerId());
            if (!(handler is RpcRequestCaller))
            {
                throw new IllegalArgumentException("The given object is not an RPC proxy.");
            }
            return (RpcRequestCaller)handler;
        }

        /// <summary>
        /// Returns only the per-caller converter, not the client fallback that
        /// findExceptionConverter would use.
        /// </summary>
        [Signature("()Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;")]
        public virtual RpcExceptionConverter getExceptionConverter()
        {
            return exceptionConverter;
        }

        /// <summary>
        /// Passing null restores the fallback to the client's converter for later failures.
        /// </summary>
        [Signature("(Lde/cyteren/com/rpc/client/RpcExceptionConverter<-TTransportToken;>;)V")]
        public virtual void setExceptionConverter(RpcExceptionConverter exceptionConverter)
        {
            this.exceptionConverter = exceptionConverter;
        }

        [Signature("(Lde/cyteren/com/rpc/client/RpcRequestCaller$OutgoingRequestEventListener<TTransportToken;>;)V")]
        [LineNumberTable(new byte[] { 160, 243, 110 })]
        public virtual void unsubscribeEvents(OutgoingRequestEventListener listener)
        {
            eventsSupport.unsubscribeEvents(listener);
        }

        /// <summary>
        /// Listeners receive upload events via the value-translation interceptor of each later
        /// request.
        /// </summary>
        [LineNumberTable(new byte[] { 160, 253, 110 })]
        public virtual void subscribeAutomaticFileUploadEvents(de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
        {
            uploadEventsSupport.subscribeEvents(listener);
        }

        [LineNumberTable(new byte[] { 161, 7, 110 })]
        public virtual void unsubscribeAutomaticFileUploadEvents(de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
        {
            uploadEventsSupport.unsubscribeEvents(listener);
        }

        /// <summary>
        /// Listeners receive download events via the value-translation interceptor of each later
        /// request.
        /// </summary>
        [LineNumberTable(new byte[] { 161, 17, 110 })]
        public virtual void subscribeAutomaticFileDownloadEvents(de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
        {
            downloadEventsSupport.subscribeEvents(listener);
        }

        [LineNumberTable(new byte[] { 161, 27, 110 })]
        public virtual void unsubscribeAutomaticFileDownloadEvents(de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
        {
            downloadEventsSupport.unsubscribeEvents(listener);
        }

        /// <summary>
        /// Creates the logging interceptor that every caller's chain shares.
        /// </summary>
        [LineNumberTable(48)]
        static RpcRequestCaller()
        {
            loggingRequestInterceptor = new de.cyteren.com.rpc.client.interceptor.LoggingRequestInterceptor();
        }

        /// <summary>
        /// Creates the DefaultCallerId on first use and returns the same stored instance
        /// afterwards.
        /// </summary>
        internal static CallerID GetOrCreateCallerId()
        {
            if (callerId == null)
            {
                callerId = new DefaultCallerId();
            }
            return callerId;
        }
    }
}
