/*
 * A serializable value object that describes one page of voicemail entries. It holds two date
 * bounds, a mailbox text restriction, a folder restriction, an ordering property and direction, an
 * offset and limit, a total count and the list of entries. Every field is private and carries
 * RpcValue, so an RPC layer can move the whole object as a value. Callers change it only through
 * the get/set pairs, which store and return references as they are. The equals and hashCode
 * methods cover the same ten fields, and .NET serialization goes through the IKVM helpers, as in
 * UserState.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.util;

namespace de.cyteren.integration.uci.java.v30.types
{
	/// <summary>
	/// The class attributes mark it as a Java-serializable RPC value object, in the same way as
	/// UserState.
	/// </summary>
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[]
	{
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueObject;"
	})]
	[Serializable]
	public class VoicemailList : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		private const long serialVersionUID = 1L;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private global::java.util.Date startBefore;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private global::java.util.Date startAfter;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private string mailboxRestriction;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder folderRestriction;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties orderProperty;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private global::de.cyteren.integration.uci.java.v30.values.OrderDirection orderDirection;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private int countOffset;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private int countLimit;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		private int totalCount;
		// The Signature attribute records the generic element type, VoicemailListEntry, that the
		// raw List holds for Java callers; nothing checks that type at run time.
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		[Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/VoicemailListEntry;>;")]
		private List entries;
		
		// Only the mailbox restriction gets a value: it starts as an empty string, while both
		// dates, the three restriction and order references and the entries list start null, and
		// all three counters start at 0.
		[LineNumberTable(new byte[]
		{
			159,
			169,
			232,
			79
		})]
		public VoicemailList()
		{
			this.mailboxRestriction = "";
		}
		
		[LineNumberTable(95)]
		public override string toString()
		{
			// The date, enumerated and list fields are appended as objects, so null ones print as
			// null and the list prints through its own toString.
			return new StringBuilder().append("VoicemailList [startBefore=").append((object)this.startBefore).append(", startAfter=").append((object)this.startAfter).append(", mailboxRestriction=").append(this.mailboxRestriction).append(", folderRestriction=").append((object)this.folderRestriction).append(", orderProperty=").append((object)this.orderProperty).append(", orderDirection=").append((object)this.orderDirection).append(", countOffset=").append(this.countOffset).append(", countLimit=").append(this.countLimit).append(", totalCount=").append(this.totalCount).append(", entries=").append((object)this.entries).append("]").toString();
		}
		
		public virtual global::java.util.Date getStartBefore()
		{
			return this.startBefore;
		}
		
		public virtual void setStartBefore(global::java.util.Date startBefore)
		{
			this.startBefore = startBefore;
		}
		
		public virtual global::java.util.Date getStartAfter()
		{
			return this.startAfter;
		}
		
		public virtual void setStartAfter(global::java.util.Date startAfter)
		{
			this.startAfter = startAfter;
		}
		
		public virtual string getMailboxRestriction()
		{
			return this.mailboxRestriction;
		}
		
		public virtual void setMailboxRestriction(string mailboxRestriction)
		{
			this.mailboxRestriction = mailboxRestriction;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder getFolderRestriction()
		{
			return this.folderRestriction;
		}
		
		public virtual void setFolderRestriction(global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder folderRestriction)
		{
			this.folderRestriction = folderRestriction;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties getOrderProperty()
		{
			return this.orderProperty;
		}
		
		public virtual void setOrderProperty(global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryProperties orderProperty)
		{
			this.orderProperty = orderProperty;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.OrderDirection getOrderDirection()
		{
			return this.orderDirection;
		}
		
		public virtual void setOrderDirection(global::de.cyteren.integration.uci.java.v30.values.OrderDirection orderDirection)
		{
			this.orderDirection = orderDirection;
		}
		
		public virtual int getCountOffset()
		{
			return this.countOffset;
		}
		
		public virtual void setCountOffset(int countOffset)
		{
			this.countOffset = countOffset;
		}
		
		public virtual int getCountLimit()
		{
			return this.countLimit;
		}
		
		public virtual void setCountLimit(int countLimit)
		{
			this.countLimit = countLimit;
		}
		
		public virtual int getTotalCount()
		{
			return this.totalCount;
		}
		
		public virtual void setTotalCount(int totalCount)
		{
			this.totalCount = totalCount;
		}
		
		[Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/VoicemailListEntry;>;")]
		public virtual List getEntries()
		{
			return this.entries;
		}
		
		[Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/VoicemailListEntry;>;)V")]
		public virtual void setEntries(List entries)
		{
			this.entries = entries;
		}
		
		// Combines all ten fields with the 31-multiplier scheme, using 0 for each null reference
		// and the raw value for each int.
		[LineNumberTable(new byte[]
		{
			160,
			70,
			99,
			98,
			108,
			108,
			124,
			124,
			100,
			120,
			124,
			124,
			124,
			124,
			108
		})]
		public override int hashCode()
		{
			int num = 1;
			// With all counters 0 and the entries list and folder restriction null, num runs 1 →
			// 31 → 961 → 29791 → 923521 over the first four fields.
			num = 31 * num + this.countLimit;
			num = 31 * num + this.countOffset;
			// The entries list adds its own hashCode, which under the java.util.List contract
			// depends on element order and on the hash of each element.
			num = 31 * num + ((this.entries == null) ? 0 : this.entries.hashCode());
			num = 31 * num + ((this.folderRestriction == null) ? 0 : this.folderRestriction.hashCode());
			num = 31 * num + ((this.mailboxRestriction == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.mailboxRestriction));
			num = 31 * num + ((this.orderDirection == null) ? 0 : this.orderDirection.hashCode());
			num = 31 * num + ((this.orderProperty == null) ? 0 : this.orderProperty.hashCode());
			num = 31 * num + ((this.startAfter == null) ? 0 : this.startAfter.hashCode());
			num = 31 * num + ((this.startBefore == null) ? 0 : this.startBefore.hashCode());
			return 31 * num + this.totalCount;
		}
		
		// Checks the cheapest fields first and returns false on the first difference, so one
		// mismatching counter skips the list comparison.
		[LineNumberTable(new byte[]
		{
			160,
			88,
			100,
			130,
			99,
			130,
			110,
			130,
			103,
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
			if ((object)this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// As in UserState, a subclass instance never equals a VoicemailList, because the exact
			// runtime type must match.
			if (!object.ReferenceEquals(base.GetType(), obj.GetType()))
			{
				return false;
			}
			VoicemailList voicemailList = (VoicemailList)obj;
			if (this.countLimit != voicemailList.countLimit)
			{
				return false;
			}
			if (this.countOffset != voicemailList.countOffset)
			{
				return false;
			}
			if (this.entries == null)
			{
				if (voicemailList.entries != null)
				{
					return false;
				}
			}
			else if (!this.entries.equals(voicemailList.entries))
			{
				return false;
			}
			// Folder restriction, order direction and order property are compared by reference,
			// while the date bounds below use Date.equals, which compares the millisecond time
			// values.
			if (this.folderRestriction != voicemailList.folderRestriction)
			{
				return false;
			}
			if (this.mailboxRestriction == null)
			{
				if (voicemailList.mailboxRestriction != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.mailboxRestriction, voicemailList.mailboxRestriction))
			{
				return false;
			}
			if (this.orderDirection != voicemailList.orderDirection)
			{
				return false;
			}
			if (this.orderProperty != voicemailList.orderProperty)
			{
				return false;
			}
			// A null bound equals only another null bound, so an unset date never matches a set
			// one.
			if (this.startAfter == null)
			{
				if (voicemailList.startAfter != null)
				{
					return false;
				}
			}
			else if (!this.startAfter.equals(voicemailList.startAfter))
			{
				return false;
			}
			if (this.startBefore == null)
			{
				if (voicemailList.startBefore != null)
				{
					return false;
				}
			}
			else if (!this.startBefore.equals(voicemailList.startBefore))
			{
				return false;
			}
			// Total count is compared last, which means two instances built from the same query
			// but with different reported totals are unequal.
			if (this.totalCount != voicemailList.totalCount)
			{
				return false;
			}
			return true;
		}

		[HideFromJava]
		public static implicit operator global::java.io.Serializable(VoicemailList value)
		{
			global::java.io.Serializable serializable;
			// Wraps the instance in the java.io.Serializable struct by reference, matching the
			// conversion in UserState.
			serializable.__n419d09ce27d40ccf8a2fb2a7 = value;
			return serializable;
		}
		
		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The IKVM helper writes the Java-visible state into the SerializationInfo; the
			// explicit interface member below forwards here so that subclass overrides take
			// effect.
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[HideFromJava]
		protected VoicemailList(SerializationInfo info, StreamingContext context)
		{
			// Restores the state written by GetObjectData; the empty-string default from the
			// public constructor is not applied on this path.
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
