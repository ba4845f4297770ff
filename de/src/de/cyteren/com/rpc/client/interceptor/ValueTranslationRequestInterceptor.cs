/*
 * Converts the parameters of an outgoing call into RPC form before the rest of the chain runs, and
 * converts the returned value back afterwards. The factory first builds an AutomaticFileTransfer
 * with the download and upload listeners and passes it to
 * ValueTranslator.createValueTranslatorForRequest. A null translator means there is nothing to
 * translate and yields the shared no-op interceptor. A failure in either conversion is wrapped in
 * an RpcException with code VALUE_TRANSLATION_FAILED and a description of the request.
 */
using de.cyteren.com.rpc.common.interceptor;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.valuetranslation;
using de.cyteren.com.rpc.services.filetransfer;

namespace de.cyteren.com.rpc.client.interceptor
{
    public class ValueTranslationRequestInterceptor : RpcRequestInterceptor, OutgoingRequestInterceptor
    {
        private ValueTranslator valueTranslator;

        public static OutgoingRequestInterceptor createInterceptorForRequest(OutgoingRequest request, FileTransferEventListener downloadListener, FileTransferEventListener uploadListener)
        {
            AutomaticFileTransfer fileTransfer = AutomaticFileTransfer.createAutomaticFileTransferForRequest(request, downloadListener, uploadListener);
            common.valuetranslation.ValueTranslator valueTranslator = ValueTranslator.createValueTranslatorForRequest(request, fileTransfer);

            // With no translator, the call skips translation entirely through the pass-through
            // interceptor.
            if (valueTranslator == null)
                return NoOperationRequestInterceptor.INSTANCE;

            return new ValueTranslationRequestInterceptor(valueTranslator);
        }

        private ValueTranslationRequestInterceptor(common.valuetranslation.ValueTranslator valueTranslator)
        {
            this.valueTranslator = valueTranslator;
        }

        private void translateParameters(RpcRequest request, common.valuetranslation.ValueTranslator valueTranslator)
        {
            try
            {
                object[] parameters = request.getParameters();
                java.lang.reflect.Type[] parameterTypes = request.getRpcMethod().getGenericParameterTypes();

                // A null parameter array is left untouched; parameterTypes is indexed in parallel,
                // so passed values and declared parameters must line up one to one.
                if (parameters != null)
                {
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        // Each value is replaced in place in the array getParameters returned,
                        // using the declared generic type of the parameter at the same position.
                        parameters[i] = valueTranslator.javaValueToRpcValue(parameters[i], parameterTypes[i]);
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception, including an RpcException from the translator, is rewrapped here,
                // so callers see a single error code.
                throw new RpcException(RpcException.Codes.Client.VALUE_TRANSLATION_FAILED, "Could not translate given parameter values from Java objects to XML-RPC format. " + requestInfo(request), e);
            }
        }

        private void translateReturnValue(RpcRequest request, common.valuetranslation.ValueTranslator valueTranslator)
        {
            try
            {
                object returnValue = request.getReturnValue();
                java.lang.reflect.Type returnType = request.getRpcMethod().getGenericReturnType();
                // The declared generic return type guides the conversion, and the result replaces
                // the raw value stored on the request.
                returnValue = valueTranslator.rpcValueToJavaValue(returnValue, returnType);
                request.setReturnValue(returnValue);
            }
            catch (System.Exception e)
            {
                throw new RpcException(RpcException.Codes.Client.VALUE_TRANSLATION_FAILED, "Could not translate return value from XML-RPC format to Java objects. " + requestInfo(request), e);
            }
        }

        /// <summary>
        /// Builds the text for error messages; it tolerates a null request and a null interface,
        /// and Arrays.toString prints a null parameter array as "null".
        /// </summary>
        private static string requestInfo(RpcRequest request)
        {
            if (request == null)
                return "Request was null";
            return "Request method=" + java.lang.String.valueOf(request.getRpcMethod()) + " interface=" + ((request.getRpcInterface() != null) ? request.getRpcInterface().getSimpleName() : "null") + " parameters=" + java.util.Arrays.toString(request.getParameters()) + " returning=" + java.lang.String.valueOf(request.getReturnValue());
        }

        public virtual void interceptRequest(OutgoingRequest request, RequestInterceptorChainLink interceptorChain)
        {
            // Order matters: parameters must be in RPC form before the chain sends them, and the
            // return value exists only after processRequest returns; if the chain throws, return
            // translation is skipped.
            translateParameters(request, valueTranslator);

            interceptorChain.processRequest();

            translateReturnValue(request, valueTranslator);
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
