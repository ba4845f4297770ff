/*
 * Carries an integer code describing a connection state change, using the values in Codes.
 * Instances are created only within the same assembly, and the code is stored without checking it
 * against those values.
 */
using System;
using System.Runtime.CompilerServices;
namespace de.cyteren.com.xmpp.smack
{
	public class XmppConnectionEvent : global::java.lang.Object
	{
		public class Codes : global::java.lang.Object
		{
			public const int CONNECTION_ESTABLISHED = 1;

			public const int CONNECTION_CLOSED = 2;

			[global::IKVM.Attributes.LineNumberTable(20)]
			public Codes()
			{
			}
		}

		private int code;

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			172,
			104,
			103
		})]
		internal XmppConnectionEvent(int code)
		{
			this.code = code;
		}

		public virtual int getCode()
		{
			return this.code;
		}
	}
}
