/*
 * Runs one incoming RPC request against the server method it was built with and turns every
 * failure into an RpcException. processRequest hands the request's parameters to that RpcMethod
 * and writes the result back onto the request. It then sorts failures into two kinds. An exception
 * thrown by the called procedure becomes APPLICATION_EXCEPTION and is not logged. Any other
 * reflection or runtime failure is logged at warn level and becomes PROCEDURE_EXECUTION_FAILED.
 * The RpcRequest overload only casts and forwards, so both entry points share this path.
 */
using System;
using System.ComponentModel;
using de.cyteren.com.rpc.common;
using IKVM.Attributes;
using IKVM.Runtime;
using j = java;

namespace de.cyteren.com.rpc.server
{
    [Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/common/RequestProcessor<Lde/cyteren/com/rpc/server/IncomingRequest<*>;>;")]
    public class IncomingRequestProcessor : j.lang.Object, RequestProcessor
    {
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static org.apache.logging.log4j.Logger log;

        /// <summary>
        /// Fixed at construction, so each processor instance can run requests for this one method
        /// only.
        /// </summary>
        private RpcMethod serverMethod;

        /// <summary>
        /// The body is empty. Calling it still makes the runtime run the static constructor, which
        /// creates the logger, before the type is used.
        /// </summary>
        public static void EnsureInitialized()
        {
        }

        [LineNumberTable(new byte[] {159, 171, 104, 103})]
        internal IncomingRequestProcessor(RpcMethod serverMethod)
        {
            this.serverMethod = serverMethod;
        }

        [Throws("java.lang.IllegalArgumentException", "java.lang.IllegalAccessException", "java.lang.reflect.InvocationTargetException")]
        [Signature("(Lde/cyteren/com/rpc/common/RpcRequest<*>;)V")]
        [LineNumberTable(new byte[] {14, 103, 109, 105})]
        private void tryProcessRequest(RpcRequest request)
        {
            // Parameters go to the method exactly as the request holds them, with no count or type
            // check here. A mismatch surfaces as a reflection exception in processRequest.
            object[] parameters = request.getParameters();
            object returnValue = this.serverMethod.invoke(parameters);
            // Runs only when invoke returns normally. If it throws, the request's return value is
            // left unchanged.
            request.setReturnValue(returnValue);
        }

        [Throws("de.cyteren.com.rpc.RpcException")]
        [Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<*>;)V")]
        [LineNumberTable(new byte[] {159, 178, 255, 11, 87, 229, 42, 225, 69, 103, 131, 242, 69, 112, 178, 130, 113, 179})]
        public virtual void processRequest(IncomingRequest request)
        {
            try
            {
                this.tryProcessRequest((RpcRequest)request);
            }
            catch (j.lang.reflect.InvocationTargetException invocationTargetException)
            {
                // A non-null cause is the exception raised inside the procedure itself. It is kept
                // as the cause so the caller can tell application errors apart from server
                // failures.
                Exception cause = invocationTargetException.getCause();
                if (cause != null)
                {
                    throw new RpcException(RpcException.Codes.Server.APPLICATION_EXCEPTION, "The remote procedure threw an exception during execution.", cause);
                }

                // Without a cause, the procedure itself raised nothing, so this is treated as a
                // server-side execution failure and logged.
                log.warn("The RPC server could not execute the procedure", (Exception)invocationTargetException);
                throw new RpcException(RpcException.Codes.Server.PROCEDURE_EXECUTION_FAILED, "The RPC server could not execute the procedure.", (Exception)invocationTargetException);
            }
            catch (Exception ex)
            {
                // Catches the IllegalArgumentException and IllegalAccessException from invoke,
                // along with any other exception. If the mapping yields null, the original
                // exception is rethrown untouched instead of being wrapped.
                j.lang.Exception exception = ByteCodeHelper.MapException<j.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                {
                    throw;
                }

                log.warn("The RPC server could not execute the procedure", (Exception)exception);
                throw new RpcException(RpcException.Codes.Server.PROCEDURE_EXECUTION_FAILED, "The RPC server could not execute the procedure", (Exception)exception);
            }
        }

        [Throws("de.cyteren.com.rpc.RpcException")]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodParameters(new Modifiers[] {Modifiers.Synthetic})]
        [LineNumberTable(24)]
        public virtual void processRequest(RpcRequest request)
        {
            // Unchecked cast: a request that is not an IncomingRequest fails here before any
            // processing.
            this.processRequest((IncomingRequest)(object)request);
        }

        [LineNumberTable(25)]
        static IncomingRequestProcessor()
        {
            // One logger per type, named after this class and shared by all instances.
            IncomingRequestProcessor.log = (org.apache.logging.log4j.Logger)org.apache.logging.log4j.LogManager.getLogger((j.lang.Class)ClassLiteral<IncomingRequestProcessor>.Value);
        }
    }
}
