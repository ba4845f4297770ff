/*
 * Bundles fax-list settings and results into one serializable value: two date bounds, a folder and
 * a group restriction, an ordering property and direction, offset and limit counters, a total
 * count and a list of FaxListEntry items. The accessors store and return references as given, with
 * no validation or copying. equals and hashCode both leave out groupRestriction, so they agree
 * with each other. The entries list takes part through List equality and hashing, which rely on
 * FaxListEntry.equals and hashCode. Serialization uses the same IKVM helper pair as the other
 * value types.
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
	public class FaxList : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		[LineNumberTable(new byte[]
		{
			159,
			170,
			232,
			87
		})]
		public FaxList()
		{
			// groupRestriction is the only field given a non-null default. The dates, the three
			// enum-typed fields and entries start null, and the three counters start 0.
			this.groupRestriction = "";
		}

		public virtual global::java.util.Date getReceivedBefore()
		{
			return this.receivedBefore;
		}

		public virtual void setReceivedBefore(global::java.util.Date receivedBefore)
		{
			this.receivedBefore = receivedBefore;
		}

		public virtual global::java.util.Date getReceivedAfter()
		{
			return this.receivedAfter;
		}

		public virtual void setReceivedAfter(global::java.util.Date receivedAfter)
		{
			this.receivedAfter = receivedAfter;
		}

		public virtual global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder getFolderRestriction()
		{
			return this.folderRestriction;
		}

		public virtual void setFolderRestriction(global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder folderRestriction)
		{
			this.folderRestriction = folderRestriction;
		}

		public virtual global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties getOrderProperty()
		{
			return this.orderProperty;
		}

		public virtual void setOrderProperty(global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties orderProperty)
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

		[Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FaxListEntry;>;")]
		public virtual global::java.util.List getEntries()
		{
			// Returns the stored list itself, so any change made through it also changes this
			// object's equality and hash.
			return this.entries;
		}

		[Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FaxListEntry;>;)V")]
		public virtual void setEntries(global::java.util.List entries)
		{
			// Keeps the caller's list reference, so later changes the caller makes to that list
			// show through here.
			this.entries = entries;
		}

		public virtual string getGroupRestriction()
		{
			return this.groupRestriction;
		}

		public virtual void setGroupRestriction(string groupRestriction)
		{
			this.groupRestriction = groupRestriction;
		}

		[LineNumberTable(177)]
		public override string toString()
		{
			// Prints every field except groupRestriction, with null references shown as the text
			// null.
			return new global::java.lang.StringBuilder().append("FaxList [receivedBefore=").append((object)this.receivedBefore).append(", receivedAfter=").append((object)this.receivedAfter).append(", folderRestriction=").append((object)this.folderRestriction).append(", orderProperty=").append((object)this.orderProperty).append(", orderDirection=").append((object)this.orderDirection).append(", countOffset=").append(this.countOffset).append(", countLimit=").append(this.countLimit).append(", totalCount=").append(this.totalCount).append(", entries=").append((object)this.entries).append("]").toString();
		}

		[LineNumberTable(new byte[]
		{
			160,
			72,
			99,
			98,
			108,
			108,
			124,
			124,
			124,
			124,
			124,
			124,
			108
		})]
		public override int hashCode()
		{
			// Folds the fields in alphabetical order with 31 as the multiplier and skips
			// groupRestriction. For a default instance every term is 0, so the result is 31 to the
			// ninth power, 26439622160671, which wraps in the default unchecked context to
			// -196513505.
			int num = 1;
			num = 31 * num + this.countLimit;
			num = 31 * num + this.countOffset;
			num = 31 * num + ((this.entries == null) ? 0 : this.entries.hashCode());
			num = 31 * num + ((this.folderRestriction == null) ? 0 : this.folderRestriction.hashCode());
			num = 31 * num + ((this.orderDirection == null) ? 0 : this.orderDirection.hashCode());
			num = 31 * num + ((this.orderProperty == null) ? 0 : this.orderProperty.hashCode());
			num = 31 * num + ((this.receivedAfter == null) ? 0 : this.receivedAfter.hashCode());
			num = 31 * num + ((this.receivedBefore == null) ? 0 : this.receivedBefore.hashCode());
			return 31 * num + this.totalCount;
		}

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
			// Compares the cheap int fields first, then entries through List.equals, which
			// compares element by element, then the dates. groupRestriction is never consulted.
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Requires an exact runtime type match, so a subclass instance never compares equal.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			FaxList faxList = (FaxList)obj;
			if (this.countLimit != faxList.countLimit)
			{
				return false;
			}
			if (this.countOffset != faxList.countOffset)
			{
				return false;
			}
			if (this.entries == null)
			{
				if (faxList.entries != null)
				{
					return false;
				}
			}
			else if (!this.entries.equals(faxList.entries))
			{
				return false;
			}
			// folderRestriction, orderDirection and orderProperty are compared by reference with
			// !=, not through equals.
			if (this.folderRestriction != faxList.folderRestriction)
			{
				return false;
			}
			if (this.orderDirection != faxList.orderDirection)
			{
				return false;
			}
			if (this.orderProperty != faxList.orderProperty)
			{
				return false;
			}
			if (this.receivedAfter == null)
			{
				if (faxList.receivedAfter != null)
				{
					return false;
				}
			}
			else if (!this.receivedAfter.equals(faxList.receivedAfter))
			{
				return false;
			}
			if (this.receivedBefore == null)
			{
				if (faxList.receivedBefore != null)
				{
					return false;
				}
			}
			else if (!this.receivedBefore.equals(faxList.receivedBefore))
			{
				return false;
			}
			return this.totalCount == faxList.totalCount;
		}

		// Each of the ten fields carries a plain RpcValue attribute with no version bounds.
		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::java.util.Date receivedBefore;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::java.util.Date receivedAfter;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder folderRestriction;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string groupRestriction;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::de.cyteren.integration.uci.java.v30.values.FaxListEntryProperties orderProperty;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::de.cyteren.integration.uci.java.v30.values.OrderDirection orderDirection;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private int countOffset;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private int countLimit;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private int totalCount;

		// The Signature attribute records FaxListEntry as the element type. The raw java.util.List
		// does not enforce it, and nothing here checks what is added.
		[Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FaxListEntry;>;")]
		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::java.util.List entries;

		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Hands the whole object to the IKVM helper. The protected constructor reads the same
			// data back.
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1)
		{
			// Forwards to the virtual method, so a subclass override is the one that serialization
			// reaches.
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected FaxList(SerializationInfo info, StreamingContext context)
		{
			// The public constructor does not run here, so groupRestriction gets no empty-string
			// default. Its value comes only from readObject.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		private const long serialVersionUID = 1L;
	}
}
