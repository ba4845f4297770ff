/*
 * A serializable value object for one fax: an id, a state, a timestamp, the called number, and
 * counts of sent and total pages. Getters and setters read and write the private fields directly,
 * with no checks. equals and hashCode combine the same six fields, so equal instances also hash
 * alike. .NET serialization goes through GetObjectData and the protected constructor, which hand
 * the whole object to the IKVM serialization helpers.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.types
{
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	[RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	public class Fax : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		[LineNumberTable(new byte[]
		{
			159, 166, 232, 80
		})]
		public Fax()
		{
			this.calledNumber = "";
		}
		
		[LineNumberTable(53)]
		public override string toString()
		{
			// Appends every field in declaration order. The Java StringBuilder append calls write
			// null references as the text null.
			return new global::java.lang.StringBuilder().append("Fax [id=").append(this.id).append(", state=").append((object)this.state).append(", timestamp=").append((object)this.timestamp).append(", calledNumber=").append(this.calledNumber).append(", sentPages=").append(this.sentPages).append(", totalPages=").append(this.totalPages).append("]").toString();
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual global::de.cyteren.integration.uci.java.v30.values.FaxState getState()
		{
			return this.state;
		}

		public virtual void setState(global::de.cyteren.integration.uci.java.v30.values.FaxState state)
		{
			this.state = state;
		}

		public virtual global::java.util.Date getTimestamp()
		{
			return this.timestamp;
		}

		public virtual void setTimestamp(global::java.util.Date timestamp)
		{
			this.timestamp = timestamp;
		}

		public virtual string getCalledNumber()
		{
			return this.calledNumber;
		}

		public virtual void setCalledNumber(string calledNumber)
		{
			this.calledNumber = calledNumber;
		}

		public virtual int getSentPages()
		{
			return this.sentPages;
		}

		public virtual void setSentPages(int sentPages)
		{
			this.sentPages = sentPages;
		}

		public virtual int getTotalPages()
		{
			return this.totalPages;
		}

		public virtual void setTotalPages(int totalPages)
		{
			this.totalPages = totalPages;
		}

		[LineNumberTable(new byte[]
		{
			58,
			99,
			98,
			124,
			124,
			108,
			124,
			124,
			108
		})]
		public override int hashCode()
		{
			// Folds the six fields in a fixed order with 31 as the multiplier and counts a null
			// reference as 0. Sums wrap around in the default unchecked context. With calledNumber
			// and id null and every other field null or 0, num runs 1, 31, 961, 29791, 923521,
			// 28629151, and the result is 887503681.
			int num = 1;
			num = 31 * num + ((this.calledNumber == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.calledNumber));
			num = 31 * num + ((this.id == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.id));
			num = 31 * num + this.sentPages;
			num = 31 * num + ((this.state == null) ? 0 : this.state.hashCode());
			num = 31 * num + ((this.timestamp == null) ? 0 : this.timestamp.hashCode());
			return 31 * num + this.totalPages;
		}

		[LineNumberTable(new byte[]
		{
			71,
			100,
			130,
			99,
			130,
			110,
			130,
			103,
			104,
			104,
			130,
			115,
			130,
			104,
			104,
			130,
			115,
			130,
			110,
			130,
			110,
			130,
			104,
			104,
			130,
			115,
			130,
			110,
			130
		})]
		public override bool equals(object obj)
		{
			// The same reference returns true before any field is read.
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Requires an exact runtime type match, so a subclass instance never equals a Fax and
			// the cast below cannot fail.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			Fax fax = (Fax)obj;
			// Strings are compared with String.Equals, and null matches only null. A null set
			// through setCalledNumber therefore differs from the constructor's empty-string
			// default.
			if (this.calledNumber == null)
			{
				if (fax.calledNumber != null)
				{
					return false;
				}
			}
			else if (!this.calledNumber.Equals(fax.calledNumber))
			{
				return false;
			}
			if (this.id == null)
			{
				if (fax.id != null)
				{
					return false;
				}
			}
			else if (!this.id.Equals(fax.id))
			{
				return false;
			}
			// Compares state by reference with ==. timestamp uses Date.equals, and two null
			// timestamps count as equal.
			return this.sentPages == fax.sentPages && this.state == fax.state && ((this.timestamp != null) ? this.timestamp.equals(fax.timestamp) : (fax.timestamp == null)) && this.totalPages == fax.totalPages;
		}

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string id;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::de.cyteren.integration.uci.java.v30.values.FaxState state;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::java.util.Date timestamp;

		// These three fields carry a minVersion of 22 in their RpcValue attribute, unlike id,
		// state and timestamp.
		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 22 })]
		private string calledNumber;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 22 })]
		private int sentPages;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 22 })]
		private int totalPages;

		private const long serialVersionUID = 1L;

		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Hands the whole object to the IKVM helper, which fills info. The protected
			// constructor below reads it back.
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		// An explicit interface member that forwards to the virtual method, so a subclass override
		// is the one that serialization reaches.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected Fax(SerializationInfo info, StreamingContext context)
		{
			// The public constructor does not run here, so calledNumber gets no empty-string
			// default. Every field comes from what readObject restores.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
