/*
 * Server-side executor that changes every converted RpcException so that its message has the form
 * "ClassName : message", which the client's fault handling splits at the first colon to rebuild
 * the exception. It also appends an XmlRpcVoidMethodInterceptor to the interceptors prepared by
 * the base class.
 */
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.server;
using java.lang;
using java.util;

namespace de.cyteren.com.rpc.xmlrpc
{
    public class XmlRpcRequestExecutor : RequestExecutorImpl
    {
        public XmlRpcRequestExecutor()
        {
            
        }

        /// <summary>
        /// For APPLICATION_EXCEPTION and PREPARED_CLIENT_THROWABLE, the cause's runtime class name
        /// and message are sent. For example, IllegalStateException("x") becomes
        /// "java.lang.IllegalStateException : x". Other codes use the fixed class name that the
        /// client maps to RpcException, with the cause's message added after " Reason: ". The
        /// returned RpcException keeps the code but carries no cause.
        /// </summary>
        private static RpcException prepareRpcExceptionForXmlRpcTransport(RpcException re)
        {
            var throwable = re.getCause();
            string exceptionClass;
            string exceptionMessage;
            if ((re.getCode() == RpcException.Codes.Server.APPLICATION_EXCEPTION) ||
                (re.getCode() == RpcException.Codes.Server.PREPARED_CLIENT_THROWABLE))
            {
                exceptionClass = Object.instancehelper_getClass(throwable).getName();
                exceptionMessage = Throwable.instancehelper_getMessage(throwable);
            }
            else
            {
                exceptionClass = "de.fensavex.com.xmlrpc.XmlRpcException";
                exceptionMessage = re.getMessage();
                var cause = re.getCause();
                if (cause != null)
                    exceptionMessage = new StringBuilder().append(exceptionMessage).append(" Reason: ")
                        .append(Throwable.instancehelper_getMessage(cause)).toString();
            }
            return new RpcException(re.getCode(),
                new StringBuilder().append(exceptionClass).append(" : ").append(exceptionMessage).toString());
        }

        public override RpcException convertExceptionToRpcException(Exception e)
        {
            var re = base.convertExceptionToRpcException(e);
            return prepareRpcExceptionForXmlRpcTransport(re);
        }

        protected internal override List prepareRequestInterceptors()
        {
            var list = base.prepareRequestInterceptors();
            // The void-method interceptor is added after all interceptors from the base class.
            list.add(new XmlRpcVoidMethodInterceptor());
            return list;
        }
    }
}
