/*
 * Wraps a single FaxListEntry as a serializable value. Its equality and hash are those of the
 * wrapped entry, and a null entry is handled as a value of its own. The only field carries an
 * RpcValue attribute with a minVersion of 30, and serialization goes through the IKVM helpers like
 * the other types.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.types
{
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[Serializable]
	[RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	public class FaxListEntryMovedData : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		[LineNumberTable(18)]
		public FaxListEntryMovedData()
		{
		}

		public virtual global::de.cyteren.integration.uci.java.v30.types.FaxListEntry getFaxListEntry()
		{
			return this.faxListEntry;
		}

		public virtual void setFaxListEntry(global::de.cyteren.integration.uci.java.v30.types.FaxListEntry faxListEntry)
		{
			this.faxListEntry = faxListEntry;
		}

		[LineNumberTable(34)]
		public override string toString()
		{
			return new global::java.lang.StringBuilder().append("FaxListEntryMovedData{faxListEntry=").append((object)this.faxListEntry).append('}').toString();
		}

		[LineNumberTable(new byte[]
		{
			159,
			183,
			102,
			147,
			135
		})]
		public override bool equals(object o)
		{
			if (this == o)
			{
				return true;
			}
			// Requires an exact type match. Unlike FaxListEntry.equals, this never matches a
			// subclass instance.
			if (o == null || this.GetType() != o.GetType())
			{
				return false;
			}
			FaxListEntryMovedData faxListEntryMovedData = (FaxListEntryMovedData)o;
			// Defers to FaxListEntry.equals, so two wrappers are equal when their entries are
			// equal or when both hold null.
			return (this.faxListEntry != null) ? this.faxListEntry.equals(faxListEntryMovedData.faxListEntry) : (faxListEntryMovedData.faxListEntry == null);
		}

		[LineNumberTable(52)]
		public override int hashCode()
		{
			// A null entry hashes to 0. Otherwise the result is the entry's own hash, which keeps
			// it consistent with equals.
			return (this.faxListEntry != null) ? this.faxListEntry.hashCode() : 0;
		}

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private global::de.cyteren.integration.uci.java.v30.types.FaxListEntry faxListEntry;

		private const long serialVersionUID = 8658635469435845L;

		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected FaxListEntryMovedData(SerializationInfo info, StreamingContext context)
		{
			// Restores faxListEntry from info through readObject, without running the public
			// constructor.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
