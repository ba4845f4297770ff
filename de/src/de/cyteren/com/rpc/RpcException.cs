/*
 * Defines a checked exception that carries a numeric RPC error code beside its message and
 * optional cause, plus nested holders of the code constants. Codes.Client holds negative values
 * and Codes.Server positive ones, so the sign of getCode() separates the two groups. Many server
 * codes are the positive twin of a same-named client code, such as XML_PARSE_ERROR at -11 and 11.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang.annotation;

namespace de.cyteren.com.rpc
{
	[Serializable]
	public class RpcException : java.lang.Exception
	{
		/// <summary>
		/// Set once by either public constructor; the protected serialization constructor does not
		/// assign it, so it stays 0, which matches no constant in Codes.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int code;

		private const long serialVersionUID = -5442770316775135828L;

		[LineNumberTable(new byte[] { 160, 67, 106, 103 })]
		public RpcException(int errorCode, string errorMessage, System.Exception cause)
			: base(errorMessage, cause)
		{
			code = errorCode;
		}

		[LineNumberTable(new byte[] { 118, 105, 103 })]
		public RpcException(int errorCode, string errorMessage)
			: base(errorMessage)
		{
			code = errorCode;
		}

		/// <summary>
		/// Returns the code given at construction, e.g. -9 for an exception built with
		/// NO_RESPONSE_FROM_SERVER.
		/// </summary>
		public virtual int getCode()
		{
			return code;
		}

		[HideFromJava]
		protected RpcException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public sealed class Codes : java.lang.Object
		{
			[LineNumberTable((ushort)25)]
			public Codes()
			{
			}

			/// <summary>
			/// Codes raised on the calling side; every value here is negative, ranging from -1 down
			/// to -201.
			/// </summary>
			public sealed class Client : java.lang.Object
			{
				public const int PROXY_CREATION_FAILED = -1;

				public const int AUTH_CONVERTER_MISSING = -3;

				public const int AUTH_CONVERTER_EXCEPTION = -4;

				public const int AUTH_UNKNOWN = -5;

				public const int DEFAULT_SERVER_TOKEN_MISSING = -6;

				public const int AGENT_CREATION_FAILED = -7;

				public const int TRANSPORT_FAILURE = -8;

				public const int NO_RESPONSE_FROM_SERVER = -9;

				public const int RETURN_TYPE_MISMATCH = -10;

				public const int XML_PARSE_ERROR = -11;

				public const int XML_SERIALIZATION_ERROR = -12;

				public const int RETURN_TYPE_INVALID = -13;

				public const int VALUE_TRANSLATION_FAILED = -15;

				public const int PREPARED_CLIENT_THROWABLE = -16;

				public const int ASYNC_CALL_BUFFER_OVERFLOW = -17;

				public const int EXCEPTION_CONVERTER_ERROR = -17;

				public const int XMPP_SERVICE_NAME_MISSING = -101;

				public const int DIRECT_SERVER_NOT_REGISTERED = -201;

				[LineNumberTable((ushort)33)]
				public Client()
				{
				}
			}

			/// <summary>
			/// Codes reported by the serving side; every value here is positive, ranging from 1 up
			/// to 202.
			/// </summary>
			public sealed class Server : java.lang.Object
			{
				public const int APPLICATION_EXCEPTION = 1;

				public const int PROCEDURE_NOT_AVAILABLE = 2;

				public const int AUTH_CONVERTER_MISSING = 3;

				public const int AUTH_CONVERTER_EXCEPTION = 4;

				public const int AUTH_UNKNOWN = 5;

				public const int PROCEDURE_EXECUTION_FAILED = 6;

				public const int SERVER_ERROR = 7;

				public const int TRANSPORT_FAILURE = 8;

				public const int XML_PARSE_ERROR = 11;

				public const int XML_SERIALIZATION_ERROR = 12;

				public const int VALUE_TRANSLATION_FAILED = 15;

				public const int PREPARED_CLIENT_THROWABLE = 16;

				public const int DIRECT_SERVER_NOT_REGISTERED = 201;

				public const int DIRECT_SERVER_ALREADY_REGISTERED = 202;

				[LineNumberTable((ushort)100)]
				public Server()
				{
				}
			}
		}
	}
}
