/*
 * Logs each incoming request before the interceptor chain runs and logs its return value
 * afterwards, at a level chosen per call. getLogLevelForCall reads an RpcLogging annotation found
 * for the interface and method, falling back to a default level. Both logging helpers translate
 * the level through LogLevelSwitchMap and write only when the logger has that level enabled, so
 * the message string is built only when it will be written. If processRequest throws, no return
 * value is logged.
 */
using System.ComponentModel;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.interceptor;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.server.interceptor;
using java.lang;
using java.lang.reflect;
using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.server.interceptor
{
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	[Implements(new string[] { "de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor" })]
	public class LoggingRequestInterceptor : Object, IncomingRequestInterceptor, RpcRequestInterceptor
	{
		[Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Static)]
		private static Logger log;

		// Static, so it needs no interceptor instance. If either argument is null, the annotation
		// lookup is skipped and DEFAULT_LOG_LEVEL is returned, as it is when no RpcLogging
		// annotation is found.
		[Signature("(Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)Lde/cyteren/com/rpc/annotation/RpcLoggingLevel;")]
		[LineNumberTable(new byte[] { 76, 102, 114, 99, 169 })]
		public static RpcLoggingLevel getLogLevelForCall(Class rpcInterface, Method rpcMethod)
		{
			if (rpcInterface != null && rpcMethod != null)
			{
				RpcLogging rpcLogging = (RpcLogging) ReflectionUtils.findRpcAnnotation((Class) ClassLiteral<RpcLogging>.Value, rpcInterface, rpcMethod);
				if (rpcLogging != null)
				{
					return rpcLogging.value();
				}
			}

			return RpcLogging.DefaultValues.DEFAULT_LOG_LEVEL;
		}

		// A null level logs nothing. The ordinal is looked up in logLevelCases: for example, DEBUG
		// maps to case 2 and is written with log.debug if debug is enabled. An entry of 0 matches
		// no case and logs nothing.
		[Signature("(Lde/cyteren/com/rpc/annotation/RpcLoggingLevel;Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)V")]
		[LineNumberTable(new byte[] { 159, 190, 102, 159, 17, 111, 213, 111, 213, 111, 210, 108, 210, 108, 210, 108, 242, 71 })]
		private static void logIncomingRequest(RpcLoggingLevel logLevel, IncomingRequest request)
		{
			if (logLevel != null)
			{
				switch (LogLevelSwitchMap.logLevelCases[logLevel.ordinal()])
				{
					case 1:
						// Checking the enabled flag first avoids formatting the request when trace
						// output is off; each case below follows the same pattern.
						if (log.isTraceEnabled())
						{
							log.trace(LoggingUtils.incomingRequestToString(request));
						}

						break;

					case 2:
						if (log.isDebugEnabled())
						{
							log.debug(LoggingUtils.incomingRequestToString(request));
						}

						break;

					case 3:
						if (log.isInfoEnabled())
						{
							log.info(LoggingUtils.incomingRequestToString(request));
						}

						break;

					case 4:
						if (log.isWarnEnabled())
						{
							log.warn(LoggingUtils.incomingRequestToString(request));
						}

						break;

					case 5:
						if (log.isErrorEnabled())
						{
							log.error(LoggingUtils.incomingRequestToString(request));
						}

						break;

					case 6:
						if (log.isFatalEnabled())
						{
							log.fatal(LoggingUtils.incomingRequestToString(request));
						}

						break;
				}
			}
		}

		// Uses the same level mapping as logIncomingRequest but formats the return value with
		// outgoingReturnValueToString. Changing the level handling means changing both switches.
		[Signature("(Lde/cyteren/com/rpc/annotation/RpcLoggingLevel;Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;)V")]
		[LineNumberTable(new byte[]
		                 {
		                 37, 102, 159, 17, 111, 213, 111, 213, 111, 210, 108, 210, 108, 210, 108, 242, 71
		                 })]
		private static void logOutgoingReturnValue(RpcLoggingLevel logLevel, IncomingRequest request)
		{
			if (logLevel != null)
			{
				switch (LogLevelSwitchMap.logLevelCases[logLevel.ordinal()])
				{
					case 1:
						if (log.isTraceEnabled())
						{
							log.trace(LoggingUtils.outgoingReturnValueToString(request));
						}

						break;

					case 2:
						if (log.isDebugEnabled())
						{
							log.debug(LoggingUtils.outgoingReturnValueToString(request));
						}

						break;

					case 3:
						if (log.isInfoEnabled())
						{
							log.info(LoggingUtils.outgoingReturnValueToString(request));
						}

						break;

					case 4:
						if (log.isWarnEnabled())
						{
							log.warn(LoggingUtils.outgoingReturnValueToString(request));
						}

						break;

					case 5:
						if (log.isErrorEnabled())
						{
							log.error(LoggingUtils.outgoingReturnValueToString(request));
						}

						break;

					case 6:
						if (log.isFatalEnabled())
						{
							log.fatal(LoggingUtils.outgoingReturnValueToString(request));
						}

						break;
				}
			}
		}

		// The level is computed once and reused, so the request and its return value are logged at
		// the same level.
		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		[LineNumberTable(new byte[] { 159, 180, 146, 135, 134, 105 })]
		public virtual void interceptRequest(IncomingRequest request, RequestInterceptorChainLink interceptorChain)
		{
			var logLevel = getLogLevelForCall(request.getRpcInterface(), request.getRpcMethod());

			logIncomingRequest(logLevel, request);

			interceptorChain.processRequest();

			// Reached only when processRequest returns normally.
			logOutgoingReturnValue(logLevel, request);
		}

		[LineNumberTable(28)]
		public LoggingRequestInterceptor()
		{
		}

		[ThrowsAttribute(new[] { "de.cyteren.com.rpc.RpcException" })]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodParameters(new[] { Modifiers.Synthetic, Modifiers.Synthetic })]
		[LineNumberTable(28)]
		public virtual void interceptRequest(RpcRequest request, RequestInterceptorChainLink interceptorChain)
		{
			interceptRequest((IncomingRequest) (object) request, interceptorChain);
		}


		// Assigns the logger used by both static logging helpers.
		[LineNumberTable(29)]
		static LoggingRequestInterceptor()
		{
			log = LogManager.getLogger((Class) ClassLiteral<LoggingRequestInterceptor>.Value);
		}

		// Lookup table from RpcLoggingLevel ordinal to the case numbers 1 to 6 used by the two
		// switches above.
		[Modifiers(Modifiers.Super | Modifiers.Synthetic)]
		[EnclosingMethod(null, null, null)]
		[InnerClass(null, Modifiers.Static | Modifiers.Synthetic)]
		internal class LogLevelSwitchMap : Object
		{
			[Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
			internal static int[] logLevelCases;


			[LineNumberTable(49)]
			static LogLevelSwitchMap()
			{
				// Sized by the enum's values at load time, so every ordinal is a valid index.
				// Entries that are never assigned stay 0 and match no case.
				logLevelCases = new int[RpcLoggingLevel.values().Length];

				// Each assignment has its own try, so a NoSuchFieldError for one constant leaves
				// only that entry at 0 while the others are still filled.
				try
				{
					logLevelCases[RpcLoggingLevel.TRACE.ordinal()] = 1;
				}
				catch (NoSuchFieldError)
				{
				}
				try
				{
					logLevelCases[RpcLoggingLevel.DEBUG.ordinal()] = 2;
				}
				catch (NoSuchFieldError)
				{
				}
				try
				{
					logLevelCases[RpcLoggingLevel.INFO.ordinal()] = 3;
				}
				catch (NoSuchFieldError)
				{
				}
				try
				{
					logLevelCases[RpcLoggingLevel.WARN.ordinal()] = 4;
				}
				catch (NoSuchFieldError)
				{
				}
				try
				{
					logLevelCases[RpcLoggingLevel.ERROR.ordinal()] = 5;
				}
				catch (NoSuchFieldError)
				{
				}
				try
				{
					logLevelCases[RpcLoggingLevel.FATAL.ordinal()] = 6;
				}
				catch (NoSuchFieldError)
				{
				}
			}
		}
	}
}
