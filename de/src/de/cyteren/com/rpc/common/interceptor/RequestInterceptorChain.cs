/*
 * Runs an RPC request through an ordered list of interceptors and then hands it to a final
 * processor. The constructor copies the interceptor list, so later changes to the caller's list do
 * not affect the chain. Each call to processRequest creates a fresh ChainLink whose index starts
 * at zero. The link passes itself to each interceptor, and the interceptor continues the chain by
 * calling processRequest on that link. Once every interceptor has been passed, the final processor
 * receives the request; an interceptor that never calls the link stops the chain there, and the
 * final processor is not reached.
 */
using java.lang;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using ikvm.runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;
using de.cyteren.com.rpc;
using org.apache.logging.log4j;
using de.cyteren.com.rpc.common;

namespace de.cyteren.com.rpc.common.interceptor
{
    [Signature("<Request:Lde/cyteren/com/rpc/common/RpcRequest<*>;>Ljava/lang/Object;")]
    public class RequestInterceptorChain : Object
    {
        [LineNumberTable(28)]
        static RequestInterceptorChain()
        {
            // One logger is shared by the chain and by every ChainLink, which reaches it through
            // GetLog.
            RequestInterceptorChain.log = LogManager.getLogger(ClassLiteral<RequestInterceptorChain>.Value);
        }

        [Throws(new string[]
        {
            "de.cyteren.com.rpc.RpcException"
        })]
        [LineNumberTable(new byte[]
        {
            0, 108, 191, 25, 108, 108, 122, 57,
            167
        })]
        public virtual void processRequest()
        {
            // The trace check comes first so the message string is only built when trace logging
            // is on.
            if (RequestInterceptorChain.log.isTraceEnabled())
            {
                RequestInterceptorChain.log.trace("processRequest: Processing interceptor chain for request " + this.request.getRpcMethodName() + "...");
            }
            // A new link per call means each run starts again at the first interceptor, so one
            // chain can be processed more than once; the null marker only selects the link's
            // constructor.
            new RequestInterceptorChain.ChainLink(this, null).processRequest();
            if (RequestInterceptorChain.log.isTraceEnabled())
            {
                RequestInterceptorChain.log.trace("processRequest: Finished processing of interceptor chain for request " + this.request.getRpcMethodName() + "...");
            }
        }

        [Signature("(TRequest;Lde/cyteren/com/rpc/common/RequestProcessor<TRequest;>;Ljava/util/List<Lde/cyteren/com/rpc/common/interceptor/RpcRequestInterceptor<TRequest;>;>;)V")]
        [LineNumberTable(new byte[]
        {
            159, 179, 104, 108, 103, 103
        })]
        public RequestInterceptorChain(RpcRequest request, RequestProcessor finalProcessor, java.util.List interceptors)
        {
            // Copying into a new ArrayList shields the chain from later additions to or removals
            // from the caller's list.
            this.interceptors = new ArrayList(interceptors);
            this.request = request;
            this.finalProcessor = finalProcessor;
        }

        /// <summary>
        /// These static accessors give the nested ChainLink access to the chain's private fields.
        /// </summary>
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(27)]
        internal static java.util.List GetInterceptors(RequestInterceptorChain a)
        {
            return a.interceptors;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static Logger GetLog()
        {
            return RequestInterceptorChain.log;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(27)]
        internal static RpcRequest GetRequest(RequestInterceptorChain a)
        {
            return a.request;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(27)]
        internal static RequestProcessor GetFinalProcessor(RequestInterceptorChain a)
        {
            return a.finalProcessor;
        }

        [SpecialName]
        public static void TouchStatics()
        {
        }

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Logger log;

        [Signature("TRequest;")]
        [Modifiers(Modifiers.Final | Modifiers.Private)]
        private RpcRequest request;

        [Signature("Ljava/util/List<Lde/cyteren/com/rpc/common/interceptor/RpcRequestInterceptor<TRequest;>;>;")]
        [Modifiers(Modifiers.Final | Modifiers.Private)]
        private java.util.List interceptors;

        [Signature("Lde/cyteren/com/rpc/common/RequestProcessor<TRequest;>;")]
        [Modifiers(Modifiers.Final | Modifiers.Private)]
        private RequestProcessor finalProcessor;

        /// <summary>
        /// Used only as a parameter type for the ChainLink constructor that processRequest calls,
        /// and it is always passed as null there.
        /// </summary>
        [SpecialName]
        [InnerClass(null, Modifiers.Static | Modifiers.Synthetic)]
        [EnclosingMethod(null, null, null)]
        [Modifiers(Modifiers.Synthetic | Modifiers.Super)]
        internal class ChainLinkMarker : Object
        {
            internal ChainLinkMarker()
            {
                throw null;
            }
        }

        /// <summary>
        /// Holds the position in the chain for one run and is the object each interceptor calls to
        /// pass control on.
        /// </summary>
        [InnerClass(null, Modifiers.Private)]
        internal class ChainLink : Object, RequestInterceptorChainLink
        {
            [LineNumberTable(61)]
            [Modifiers(Modifiers.Synthetic)]
            internal ChainLink(RequestInterceptorChain chain, RequestInterceptorChain.ChainLinkMarker marker)
                : this(chain)
            {
            }

            [Throws(new string[]
            {
                "de.cyteren.com.rpc.RpcException"
            })]
            [LineNumberTable(new byte[]
            {
                19, 123, 156, 108, 127, 21, 62, 165,
                110, 114, 108, 117, 62, 165, 98, 157
            })]
            public virtual void processRequest()
            {
                // With two interceptors, index 0 runs the first and moves to 1. Its call back into
                // the link runs the second and moves to 2. The next call finds 2 equal to the size
                // and goes to the final processor.
                if (this.nextInterceptorIndex < RequestInterceptorChain.GetInterceptors(this.outerChain).size())
                {
                    RpcRequestInterceptor rpcRequestInterceptor = (RpcRequestInterceptor)RequestInterceptorChain.GetInterceptors(this.outerChain).get(this.nextInterceptorIndex);
                    if (RequestInterceptorChain.GetLog().isTraceEnabled())
                    {
                        RequestInterceptorChain.GetLog().trace(string.Concat(new string[]
                        {
                            "processRequest: Invoking request interceptor ",
                            global::java.lang.Object.instancehelper_getClass(rpcRequestInterceptor).getName(),
                            " for request ",
                            RequestInterceptorChain.GetRequest(this.outerChain).getRpcMethodName(),
                            "..."
                        }));
                    }
                    // The index is raised before the interceptor is invoked, so a re-entrant call
                    // from inside interceptRequest moves on to the next entry. Raising it
                    // afterwards would invoke the same interceptor again and again.
                    this.nextInterceptorIndex++;
                    rpcRequestInterceptor.interceptRequest(RequestInterceptorChain.GetRequest(this.outerChain), this);
                    // This runs after interceptRequest returns, which already includes the rest of
                    // the chain if the interceptor passed control on, so the finish messages
                    // appear in reverse order.
                    if (RequestInterceptorChain.GetLog().isTraceEnabled())
                    {
                        RequestInterceptorChain.GetLog().trace("processRequest: Finished invokation of request interceptor " + global::java.lang.Object.instancehelper_getClass(rpcRequestInterceptor).getName() + ".");
                    }
                }
                else
                {
                    RequestInterceptorChain.GetFinalProcessor(this.outerChain).processRequest(RequestInterceptorChain.GetRequest(this.outerChain));
                }
            }

            [MethodParameters(new Modifiers[]
            {
                Modifiers.Final | Modifiers.Synthetic
            })]
            [LineNumberTable(new byte[]
            {
                11, 111
            })]
            private ChainLink(RequestInterceptorChain chain)
            {
                this.outerChain = chain;
                this.nextInterceptorIndex = 0;
            }

            /// <summary>
            /// Index of the next interceptor to invoke; it only grows during a run.
            /// </summary>
            private int nextInterceptorIndex;

            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal RequestInterceptorChain outerChain;
        }
    }
}
