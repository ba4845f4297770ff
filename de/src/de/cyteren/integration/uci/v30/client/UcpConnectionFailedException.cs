/*
 * Signals that a UCP connection could not be established, carrying an integer reason code
 * alongside the usual message and cause. The nested Codes class lists six predefined reasons,
 * numbered 1 to 6.
 */
using System;
using System.Runtime.Serialization;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using de.cyteren.integration.uci.java.v30.ucp.exceptions;

namespace de.cyteren.integration.uci.v30.client
{
	[Serializable]
	public class UcpConnectionFailedException : UcpNotConnectedException
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Reason code, set by each of the three public constructors and read through getCode; any
		/// int is accepted, not only the values in Codes.
		/// </summary>
		private int code;

		public virtual int getCode()
		{
			return code;
		}

		[LineNumberTable(new byte[]
		{
			17, 105, 103
		})]
		public UcpConnectionFailedException(int code, string message)
			: base(message)
		{
			this.code = code;
		}

		[LineNumberTable(new byte[]
		{
			33, 106, 103
		})]
		public UcpConnectionFailedException(int code, string message, global::System.Exception cause)
			: base(message, cause)
		{
			this.code = code;
		}

		/// <summary>
		/// Calls the base class's parameterless constructor, so no message or cause is set, only
		/// the code.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			4, 104, 103
		})]
		public UcpConnectionFailedException(int code)
		{
			this.code = code;
		}

		[HideFromJava]
		protected UcpConnectionFailedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public class Codes : global::java.lang.Object
		{
			[LineNumberTable(25)]
			public Codes()
			{
			}

			public const int TRANSPORT_FAILURE = 1;
			public const int UNKNOWN_HOST = 2;
			public const int AUTHENTICATION_FAILED = 3;
			public const int NO_UCP_SERVER = 4;
			public const int LOGIN_FAILED = 5;
			public const int SUBSCRIBE_EVENTS_FAILED = 6;
		}
	}
}
