/*
 * Logs client RPC calls around the rest of the interceptor chain: the outgoing request before it
 * is processed and the returned value afterwards. The level comes from the server-side
 * LoggingRequestInterceptor lookup for the interface and method, so client and server resolve
 * levels the same way. A null level turns logging off for that call. Otherwise the text goes to
 * the log4j method of the same level and is only built if that level is enabled. The two helpers
 * differ only in which LoggingUtils formatter they call.
 */
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.common.interceptor;

using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.client.interceptor
{
    public class LoggingRequestInterceptor : RpcRequestInterceptor, OutgoingRequestInterceptor
    {
        private static Logger log = LogManager.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(LoggingRequestInterceptor).TypeHandle));

        public virtual void interceptRequest(OutgoingRequest request, RequestInterceptorChainLink interceptorChain)
        {
            // Looked up on every call, since the level is resolved per interface and method.
            RpcLoggingLevel logLevel = de.cyteren.com.rpc.server.interceptor.LoggingRequestInterceptor.getLogLevelForCall(request.getRpcInterface(), request.getRpcMethod());

            logOutgoingRequest(logLevel, request);
            // If processRequest throws, the exception propagates and the return value is never
            // logged, so a failed call shows only its request line.
            interceptorChain.processRequest();
            logIncomingReturnValue(logLevel, request);
        }

        /// <summary>
        /// Maps the RpcLoggingLevel to the log4j method of the same name; a level outside these six
        /// logs nothing.
        /// </summary>
        private static void logOutgoingRequest(RpcLoggingLevel logLevel, OutgoingRequest request)
        {
            // A null level means logging is disabled for this method.
            if (logLevel == null)
            {
                return;
            }

            if (logLevel == RpcLoggingLevel.TRACE)
            {
                // The enabled check comes first so the request is not formatted into a string when
                // the logger would discard it.
                if (log.isTraceEnabled())
                    log.trace(LoggingUtils.outgoingRequestToString(request));
            }
            else if (logLevel == RpcLoggingLevel.DEBUG)
            {
                if (log.isDebugEnabled())
                    log.debug(LoggingUtils.outgoingRequestToString(request));
            }
            else if (logLevel == RpcLoggingLevel.INFO)
            {
                if (log.isInfoEnabled())
                    log.info(LoggingUtils.outgoingRequestToString(request));
            }
            else if (logLevel == RpcLoggingLevel.WARN)
            {
                if (log.isWarnEnabled())
                    log.warn(LoggingUtils.outgoingRequestToString(request));
            }
            else if (logLevel == RpcLoggingLevel.ERROR)
            {
                if (log.isErrorEnabled())
                    log.error(LoggingUtils.outgoingRequestToString(request));
            }
            else if (logLevel == RpcLoggingLevel.FATAL)
            {
                if (log.isFatalEnabled())
                    log.fatal(LoggingUtils.outgoingRequestToString(request));
            }
        }

        /// <summary>
        /// Mirrors logOutgoingRequest but formats the return value held on the request after the
        /// chain has run.
        /// </summary>
        private static void logIncomingReturnValue(RpcLoggingLevel logLevel, OutgoingRequest request)
        {
            if (logLevel == null)
            {
                return;
            }

            if (logLevel == RpcLoggingLevel.TRACE)
            {
                if (log.isTraceEnabled())
                    log.trace(LoggingUtils.incomingReturnValueToString(request));
            }
            else if (logLevel == RpcLoggingLevel.DEBUG)
            {
                if (log.isDebugEnabled())
                    log.debug(LoggingUtils.incomingReturnValueToString(request));
            }
            else if (logLevel == RpcLoggingLevel.INFO)
            {
                if (log.isInfoEnabled())
                    log.info(LoggingUtils.incomingReturnValueToString(request));
            }
            else if (logLevel == RpcLoggingLevel.WARN)
            {
                if (log.isWarnEnabled())
                    log.warn(LoggingUtils.incomingReturnValueToString(request));
            }
            else if (logLevel == RpcLoggingLevel.ERROR)
            {
                if (log.isErrorEnabled())
                    log.error(LoggingUtils.incomingReturnValueToString(request));
            }
            else if (logLevel == RpcLoggingLevel.FATAL)
            {
                if (log.isFatalEnabled())
                    log.fatal(LoggingUtils.incomingReturnValueToString(request));
            }
        }


        /// <summary>
        /// Casts to OutgoingRequest, so any other request type raises an InvalidCastException.
        /// </summary>
        public virtual void interceptRequest(RpcRequest request, RequestInterceptorChainLink interceptorChain)
        {
            interceptRequest((OutgoingRequest)request, interceptorChain);
        }
    }
}
