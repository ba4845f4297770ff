/*
 * Authenticates an incoming RPC request before the rest of the interceptor chain runs. When a
 * required auth token type is configured, interceptRequest checks that the registered converter
 * matches both that type and the runtime class of the request's transport token. It then converts
 * the transport token into an auth token and stores it through RpcAuth.setCurrentAuthToken while
 * processRequest runs. The stored token is removed in a finally block whether the chain returns or
 * throws. With a null required type, requests pass through without authentication, but the removal
 * still runs.
 */
using System.ComponentModel;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.common.interceptor;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.server.interceptor;
using ikvm.extensions;
using java.lang;
using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.server.interceptor
{
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	[Implements(new string[] { "de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor" })]
	public class AuthenticationRequestInterceptor : Object, IncomingRequestInterceptor, RpcRequestInterceptor
	{
		// Static logger, assigned in the static constructor; used only to warn when the converter
		// throws.
		[Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Static)]
		private static Logger log;

		// Null turns authentication off. Otherwise the converter's getAuthType must equal this
		// Class object exactly, because the check uses equals and not assignability.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		private Class requiredAuthTokenType;

		// May be null. A null converter only causes a failure when authentication is required,
		// inside validateAuthTokenConverter.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<+Lde/cyteren/com/rpc/common/RpcTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		private RpcAuthTokenConverter authTokenConverter;

		private bool isAuthenticationRequired()
		{
			return requiredAuthTokenType != null;
		}

		// Validation runs before conversion, so convert is never called on a converter that is
		// null or was registered for other types.
		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<*>;)Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;")]
		[LineNumberTable(new byte[] { 13, 135 })]
		private RpcAuthToken prepareAuthentication(IncomingRequest request)
		{
			validateAuthTokenConverter(request);

			return convertTransportTokenToAuthToken(request);
		}

		// Throws AUTH_CONVERTER_MISSING when no converter is set or when either of its declared
		// types differs. For example, a converter whose transport type is A fails for a request
		// whose token's runtime class is a subclass B, since the two Class objects are compared
		// with equals.
		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Lde/cyteren/com/rpc/server/IncomingRequest<*>;)V")]
		[LineNumberTable(new byte[] { 20, 103, 135, 127, 7, 109, 150, 117, 154 })]
		private void validateAuthTokenConverter(IncomingRequest request)
		{
			RpcTransportToken requestToken = request.getSourceTransportToken();
			Class transportTokenClass = requestToken.getClass();
			if (authTokenConverter == null || !(authTokenConverter.getAuthType().equals(requiredAuthTokenType)) || !(authTokenConverter.getTransportType().equals(transportTokenClass)))
			{
				// requiredAuthTokenType is non-null here, because this method is reached only
				// after isAuthenticationRequired returned true.
				throw new RpcException(RpcException.Codes.Server.AUTH_CONVERTER_MISSING,
				                       "Auth token converter not registered for the client auth token type " +
				                       requiredAuthTokenType.getName() +
				                       " and transport type " + transportTokenClass.getName());
			}
		}

		// Any exception from the converter is logged at warn level and wrapped as
		// AUTH_CONVERTER_EXCEPTION. A null result counts as failed authentication (AUTH_UNKNOWN)
		// and is not passed on.
		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("<AuthToken::Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>(Lde/cyteren/com/rpc/server/IncomingRequest<*>;)TAuthToken;")]
		[LineNumberTable(new byte[] { 34, 130, 167, 135, 255, 0, 69, 226, 60, 98, 113, 211, 99, 223, 7 })]
		private RpcAuthToken convertTransportTokenToAuthToken(IncomingRequest request)
		{
			RpcTransportToken requestToken = request.getSourceTransportToken();

			RpcAuthToken authToken;

			try
			{
				authToken = authTokenConverter.convert(requestToken);
			}
			catch (System.Exception ex)
			{
				var ex2 = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				// When the caught exception does not map to a java.lang.Exception, the original is
				// rethrown unchanged, without the log entry or the wrapping.
				if (ex2 == null)
				{
					throw;
				}
				log.warn("The registered auth token converter threw an exception during execution.", ex2);
				throw new RpcException(RpcException.Codes.Server.AUTH_CONVERTER_EXCEPTION,
				                       "The registered auth token converter threw an exception during execution.", ex2);
			}

			if (authToken == null)
			{
				throw new RpcException(RpcException.Codes.Server.AUTH_UNKNOWN,
				                       "The registered auth token converter did not convert the client transport token " +
				                       requestToken);
			}

			return authToken;
		}

		// Exceptions from prepareAuthentication are thrown before the try, so a request that fails
		// authentication never reaches processRequest.
		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		[LineNumberTable(new byte[] { 159, 188, 104, 136, 166, 138, 101, 35, 98, 98 })]
		public virtual void interceptRequest(IncomingRequest request, RequestInterceptorChainLink interceptorChain)
		{
			if (isAuthenticationRequired())
			{
				RpcAuthToken authToken = prepareAuthentication(request);
				RpcAuth.setCurrentAuthToken(authToken);
			}

			try
			{
				interceptorChain.processRequest();
			}
			finally
			{
				// Clearing in finally stops the token from remaining set after processRequest
				// returns or throws. It also runs when no token was set.
				RpcAuth.removeCurrentAuthToken();
			}
		}

		// Pass null as requiredAuthTokenType to turn authentication off. The converter is not
		// checked until a request arrives.
		[Signature("(Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<+Lde/cyteren/com/rpc/common/RpcTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		[LineNumberTable(new byte[] { 159, 175, 104, 103, 103 })]
		public AuthenticationRequestInterceptor(Class requiredAuthTokenType, RpcAuthTokenConverter authTokenConverter)
		{

			this.requiredAuthTokenType = requiredAuthTokenType;
			this.authTokenConverter = authTokenConverter;
		}

		// Overload for the general RpcRequest type. It casts to IncomingRequest and delegates, so
		// a request of any other type fails the cast.
		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodParameters(new[] { Modifiers.Synthetic, Modifiers.Synthetic })]
		[LineNumberTable(25)]
		public virtual void interceptRequest(RpcRequest request, RequestInterceptorChainLink interceptorChain)
		{
			interceptRequest((IncomingRequest) (object) request, interceptorChain);
		}


		// Called before the first interceptor is made, so the logger is set up by then.
		public static void EnsureInitialized()
		{
		}

		// Assigns the logger once, before any instance method can use it.
		[LineNumberTable(26)]
		static AuthenticationRequestInterceptor()
		{
			log = LogManager.getLogger((Class) ClassLiteral<AuthenticationRequestInterceptor>.Value);
		}
	}
}
