/*
 * Converts a request's parameters from their RPC form into Java values before the chain runs, and
 * converts the return value back afterwards, using a ValueTranslator chosen for the request.
 * createInterceptorForRequest builds the interceptor: it asks ValueTranslator for a translator and
 * returns the shared no-op interceptor when none is produced. Translated parameters are written
 * back into the array from getParameters, and the translated return value is stored with
 * setReturnValue. Failures in either direction are wrapped as VALUE_TRANSLATION_FAILED.
 */
using System.ComponentModel;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.interceptor;
using de.cyteren.com.rpc.common.valuetranslation;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.server.interceptor;
using java.lang;
using java.lang.reflect;

namespace de.cyteren.com.rpc.server.interceptor
{
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	[Implements(new string[] { "de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor" })]
	public class ValueTranslationRequestInterceptor : Object, IncomingRequestInterceptor, RpcRequestInterceptor
	{
		// Never null, because the private constructor is only called from
		// createInterceptorForRequest after a null translator has been ruled out.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private ValueTranslator valueTranslator;

		[LineNumberTable(new byte[] { 159, 183, 104, 103 })]
		private ValueTranslationRequestInterceptor(ValueTranslator valueTranslator)
		{

			this.valueTranslator = valueTranslator;
		}

		// Parameters and generic parameter types are paired by position. For example, with two
		// parameters, element 0 is translated against type 0 and element 1 against type 1. A null
		// parameter array is left untouched.
		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("(Lde/cyteren/com/rpc/common/RpcRequest<*>;Lde/cyteren/com/rpc/common/valuetranslation/ValueTranslator;)V")]
		[LineNumberTable(new byte[] { 25, 103, 140, 99, 103, 47, 251, 71, 226, 61, 98, 180 })]
		private void translateParameters(RpcRequest rpcRequest, ValueTranslator valueTranslator)
		{
			try
			{
				var args = rpcRequest.getParameters();
				var argTypes = rpcRequest.getRpcMethod().getGenericParameterTypes();
				if (args != null)
				{
					for (var i = 0; i < args.Length; i++)
					{
						args[i] = valueTranslator.rpcValueToJavaValue(args[i], argTypes[i]);
					}
				}
			}
			catch (System.Exception ex)
			{
				// Exceptions that map to java.lang.Exception are wrapped. When the mapping yields
				// null, the original exception is rethrown unchanged.
				var ex2 = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (ex2 == null)
				{
					throw;
				}
				throw new RpcException(RpcException.Codes.Server.VALUE_TRANSLATION_FAILED,
				                       "Could not translate given parameter values from XML-RPC format to Java objects.", ex2);
			}
		}

		// Passes the generic return type, so the translator sees type arguments and not just the
		// raw class. The result replaces the stored return value.
		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("(Lde/cyteren/com/rpc/common/RpcRequest<*>;Lde/cyteren/com/rpc/common/valuetranslation/ValueTranslator;)V")]
		[LineNumberTable(new byte[] { 11, 103, 140, 137, 222, 226, 61, 97, 179 })]
		private void translateReturnValue(RpcRequest rpcRequest, ValueTranslator valueTranslator)
		{
			try
			{
				var returnValue = rpcRequest.getReturnValue();
				var genericReturnType = rpcRequest.getRpcMethod().getGenericReturnType();
				returnValue = valueTranslator.javaValueToRpcValue(returnValue, genericReturnType);
				rpcRequest.setReturnValue(returnValue);
			}
			catch (System.Exception ex)
			{
				var ex2 = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (ex2 == null)
				{
					throw;
				}
				throw new RpcException(RpcException.Codes.Server.VALUE_TRANSLATION_FAILED,
				                       "Could not translate return value from Java objects to XML-RPC format.", ex2);
			}
		}

		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		[LineNumberTable(new byte[] { 2, 141, 134, 111 })]
		public virtual void interceptRequest(IncomingRequest request, RequestInterceptorChainLink interceptorChain)
		{
			// Parameters are translated before processRequest and the return value after it
			// returns. If processRequest throws, the return value is not translated.
			translateParameters(request, valueTranslator);
			interceptorChain.processRequest();
			translateReturnValue(request, valueTranslator);
		}

		// The return type is the interceptor interface, so callers can handle the translating and
		// no-op results the same way.
		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<+Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/valuetranslation/FileTranslator;)Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
		[LineNumberTable(new byte[] { 159, 174, 136, 99, 166 })]
		public static IncomingRequestInterceptor createInterceptorForRequest(IncomingRequest request, FileTranslator fileTranslator)
		{
			var valueTranslator = ValueTranslator.createValueTranslatorForRequest(request, fileTranslator);

			if (valueTranslator == null)
			{
				return NoOperationRequestInterceptor.instance;
			}

			return new ValueTranslationRequestInterceptor(valueTranslator);
		}


		// Overload for the general RpcRequest type. It casts to IncomingRequest and delegates to
		// the method above.
		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodParameters(new[] { Modifiers.Synthetic, Modifiers.Synthetic })]
		[LineNumberTable(26)]
		public virtual void interceptRequest(RpcRequest request, RequestInterceptorChainLink interceptorChain)
		{
			interceptRequest((IncomingRequest) (object) request, interceptorChain);
		}
	}
}
