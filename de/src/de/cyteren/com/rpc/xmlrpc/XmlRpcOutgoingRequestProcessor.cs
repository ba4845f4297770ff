/*
 * Client-side base class that turns an XML-RPC fault back into an exception. It expects the fault
 * string in the form "ClassName : message", which XmlRpcRequestExecutor produces.
 * resolveThrowableFromXmlRpcFault rebuilds the named exception by reflection.
 * throwExceptionOnXmlRpcFault either returns for a normal response or throws an RpcException
 * chosen by the fault code.
 */
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.client;
using java.lang;
using java.lang.reflect;

namespace de.cyteren.com.rpc.xmlrpc
{
    public abstract class XmlRpcOutgoingRequestProcessor : OutgoingRequestProcessorBase
    {
        public XmlRpcOutgoingRequestProcessor()
        {
        }

        /// <summary>
        /// The text before the first colon is taken as the class name and the rest as the message,
        /// both trimmed. For example, "java.lang.IllegalStateException : bad state" gives that
        /// class and "bad state". Later colons stay in the message. Any failure returns null.
        /// Failures include a missing colon (indexOf gives -1 and substring throws), an unknown
        /// class, a missing constructor or a constructor that throws.
        /// </summary>
        private static System.Exception resolveThrowableFromXmlRpcFault(string content, int faultCode)
        {
            int seperatorIndex;

            string causeClassname;
            string causeMessage;
            try
            {
                seperatorIndex = String.instancehelper_indexOf(content, ":");
                causeClassname =
                    String.instancehelper_trim(
                        String.instancehelper_substring(content, 0, seperatorIndex));
                causeMessage =
                    String.instancehelper_trim(
                        String.instancehelper_substring(content, seperatorIndex + 1));
                Class causeClass;
                // The fixed class name used by the server for its own errors maps to RpcException
                // here.
                if (String.instancehelper_equals("de.fensavex.com.xmlrpc.XmlRpcException",
                    causeClassname))
                    causeClass = ikvm.runtime.Util.getClassFromTypeHandle(typeof(RpcException).TypeHandle);
                else
                {
                    // The class is loaded through this class's loader without being initialized.
                    // Classes that are not Throwable are refused with null.
                    var loader = ikvm.runtime.Util
                        .getClassFromTypeHandle(typeof(XmlRpcOutgoingRequestProcessor).TypeHandle).getClassLoader();
                    causeClass = Class.forName(causeClassname, false, loader);
                    if (!ikvm.runtime.Util.getClassFromTypeHandle(typeof(Throwable).TypeHandle)
                        .isAssignableFrom(causeClass))
                        return null;
                }

                System.Exception rpcRootCause;
                if (ikvm.runtime.Util.getClassFromTypeHandle(typeof(RpcException).TypeHandle).equals(causeClass))
                {
                    // An RpcException is rebuilt with the fault code and the message through its
                    // (int, String) constructor. Any other class needs a public constructor that
                    // takes a single String.
                    var constructor = causeClass.getConstructor(new[]
                    {
                        Integer.TYPE,
                        ikvm.runtime.Util.getClassFromTypeHandle(typeof(string).TypeHandle)
                    });
                    rpcRootCause = (System.Exception) constructor.newInstance(new object[]
                    {
                        Integer.valueOf(faultCode),
                        causeMessage
                    });
                }
                else
                {
                    var constructor = causeClass.getConstructor(new[]
                    {
                        ikvm.runtime.Util.getClassFromTypeHandle(typeof(string).TypeHandle)
                    });
                    rpcRootCause =
                        (System.Exception) constructor.newInstance(new object[]
                        {
                            causeMessage
                        });
                }
                // Clears the stack trace, so the rebuilt exception shows no frames from the local
                // reflective construction.
                Throwable.instancehelper_setStackTrace(rpcRootCause, new StackTraceElement[0]);
                return rpcRootCause;
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// A rebuilt RpcException is rethrown as it is. Any other rebuilt throwable becomes the
        /// cause of a new RpcException, whose text depends on whether the code is
        /// APPLICATION_EXCEPTION, PREPARED_CLIENT_THROWABLE or something else. If nothing could be
        /// rebuilt, the raw fault message is used.
        /// </summary>
        protected internal static void throwExceptionOnXmlRpcFault(XmlRpcResponse response)
        {
            if (!response.isFault())
                return;
            var faultMessage = response.getFaultMessage();
            var faultCode = response.getFaultCode();
            var ex = resolveThrowableFromXmlRpcFault(faultMessage, faultCode);
            if (ex != null)
            {
                if ((ex is RpcException))
                    throw (RpcException) ex;
                if (faultCode == RpcException.Codes.Server.APPLICATION_EXCEPTION)
                {
                    throw new RpcException(faultCode, "The remote procedure threw an exception during execution", ex);
                }
                if (faultCode == RpcException.Codes.Server.PREPARED_CLIENT_THROWABLE)
                {
                    throw new RpcException(faultCode, "The server code prepared a throwable to be thrown on the client", ex);
                }
                throw new RpcException(faultCode, "Unexpected Exception transmission from RPC server", ex);
            }
            throw new RpcException(faultCode, faultMessage);
        }
    }
}
