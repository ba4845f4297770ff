/*
 * Exception carrying an integer reason from Codes alongside the optional message and cause. Its
 * constructors are internal, so only code in the same assembly can raise it. getCode lets handlers
 * tell the cases apart without reading the message.
 */
using System;
using System.Runtime.CompilerServices;
namespace de.cyteren.com.xmpp.smack
{
	[global::System.Serializable]
	public class XmppConnectionException : global::java.lang.Exception
	{
		/// <summary>
		/// Reason codes for I/O failure, unknown host and failed authentication.
		/// </summary>
		public class Codes : global::java.lang.Object
		{
			public const int IO_ERROR = 1;

			public const int UNKNOWN_HOST = 2;

			public const int AUTHENTICATION_FAILED = 3;

			[global::IKVM.Attributes.LineNumberTable(20)]
			public Codes()
			{
			}
		}

		private const long serialVersionUID = -7682171923657469286L;

		private int _code;

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			178,
			104,
			103
		})]
		internal XmppConnectionException(int code)
		{
			// The code is not checked, so any int is accepted, including ones outside Codes; the
			// same holds for the other constructors.
			this._code = code;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			183,
			105,
			103
		})]
		internal XmppConnectionException(int code, string message) : base(message)
		{
			this._code = code;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			188,
			106,
			103
		})]
		internal XmppConnectionException(int code, string message, global::System.Exception cause) : base(message, cause)
		{
			this._code = code;
		}

		public virtual int getCode()
		{
			return this._code;
		}

		[global::IKVM.Attributes.HideFromJava]
		protected XmppConnectionException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
