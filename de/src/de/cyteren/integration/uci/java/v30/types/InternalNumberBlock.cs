/*
 * Describes one block of internal numbers, made up of a prefix and the start and end of a number
 * range, all held as strings in RPC value fields. The accessors only store and return values. The
 * class does not parse the bounds or check their order against each other. toString lists all
 * three fields, and serialization passes through IKVM's Java helpers.
 */
using System;
using ikvm.extensions;
using java.io;
using java.lang;

namespace de.cyteren.integration.uci.java.v30.types
{
	[Serializable]
	[global::de.cyteren.com.rpc.annotation.RpcValueObject]
	public class InternalNumberBlock : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		private const long serialVersionUID = 1L;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string prefix;

		/// <summary>
		/// The start and end are kept as strings exactly as given, so any leading zeros and their
		/// length stay intact.
		/// </summary>
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string internalNumberRangeStart;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string internalNumberRangeEnd;

		[global::IKVM.Attributes.LineNumberTable(15)]
		public InternalNumberBlock()
		{
		}

		[global::IKVM.Attributes.LineNumberTable(38)]
		public override string toString()
		{
			// Null fields appear as the text "null".
			return new global::java.lang.StringBuilder().append("InternalNumberBlock [prefix=").append(this.prefix).append(", internalNumberRangeStart=").append(this.internalNumberRangeStart).append(", internalNumberRangeEnd=").append(this.internalNumberRangeEnd).append("]").toString();
		}

		public virtual string getPrefix()
		{
			return this.prefix;
		}

		public virtual void setPrefix(string prefix)
		{
			this.prefix = prefix;
		}

		public virtual string getInternalNumberRangeStart()
		{
			return this.internalNumberRangeStart;
		}

		public virtual void setInternalNumberRangeStart(string internalNumberRangeStart)
		{
			this.internalNumberRangeStart = internalNumberRangeStart;
		}

		public virtual string getInternalNumberRangeEnd()
		{
			return this.internalNumberRangeEnd;
		}

		public virtual void setInternalNumberRangeEnd(string internalNumberRangeEnd)
		{
			this.internalNumberRangeEnd = internalNumberRangeEnd;
		}

		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// The IKVM Java serialization helper writes prefix, start and end into the
			// SerializationInfo.
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// .NET deserialization fills the fields through readObject instead of running the public
		/// constructor.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected InternalNumberBlock(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
