/*
 * Describes one row of a fax listing: an id, called and caller numbers, a description, a folder, a
 * reception time, a partial flag, a group id and two further account identifiers, all held by
 * plain accessors. isGroupFax and isIncomingFax derive answers from groupId and folder. FaxList
 * keeps these entries in its list, so its equality and hash depend on equals and hashCode here,
 * which both cover all ten fields. Serialization goes through the IKVM helpers, and the partial
 * field is mapped by two RpcValue entries with different version bounds.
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
	public class FaxListEntry : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		[LineNumberTable(new byte[]
		{
			121,
			100,
			130,
			104,
			162,
			135,
			110,
			130,
			127,
			6,
			130,
			127,
			6,
			130,
			127,
			6,
			130,
			127,
			6,
			130,
			110,
			130,
			127,
			6,
			130,
			127,
			6,
			130,
			127,
			6,
			130
		})]
		public override bool equals(object o)
		{
			// The same reference returns true before any field is read.
			if (this == o)
			{
				return true;
			}
			// Uses an is test rather than an exact type match, so a subclass instance can compare
			// equal. A null argument fails this test and returns false.
			if (!(o is FaxListEntry))
			{
				return false;
			}
			FaxListEntry faxListEntry = (FaxListEntry)o;
			// Checks partial first, then each string with String.Equals, where null matches only
			// null. A null set through a setter therefore differs from the constructor's
			// empty-string default.
			if (this.partial != faxListEntry.partial)
			{
				return false;
			}
			if (this.id != null)
			{
				if (!this.id.Equals(faxListEntry.id))
				{
					return false;
				}
			}
			else if (faxListEntry.id != null)
			{
				return false;
			}
			if (this.calledNumber != null)
			{
				if (!this.calledNumber.Equals(faxListEntry.calledNumber))
				{
					return false;
				}
			}
			else if (faxListEntry.calledNumber != null)
			{
				return false;
			}
			if (this.callerNumber != null)
			{
				if (!this.callerNumber.Equals(faxListEntry.callerNumber))
				{
					return false;
				}
			}
			else if (faxListEntry.callerNumber != null)
			{
				return false;
			}
			if (this.callDescription != null)
			{
				if (!this.callDescription.Equals(faxListEntry.callDescription))
				{
					return false;
				}
			}
			else if (faxListEntry.callDescription != null)
			{
				return false;
			}
			// folder is compared by reference. receptionTime below uses Date.equals, and two null
			// times count as equal.
			if (this.folder != faxListEntry.folder)
			{
				return false;
			}
			if (this.receptionTime != null)
			{
				if (!this.receptionTime.equals(faxListEntry.receptionTime))
				{
					return false;
				}
			}
			else if (faxListEntry.receptionTime != null)
			{
				return false;
			}
			if (this.groupId != null)
			{
				if (!this.groupId.Equals(faxListEntry.groupId))
				{
					return false;
				}
			}
			else if (faxListEntry.groupId != null)
			{
				return false;
			}
			if (this.callerJabberId != null)
			{
				if (!this.callerJabberId.Equals(faxListEntry.callerJabberId))
				{
					return false;
				}
			}
			else if (faxListEntry.callerJabberId != null)
			{
				return false;
			}
			if (this.callPartnerAccountId != null)
			{
				if (!this.callPartnerAccountId.Equals(faxListEntry.callPartnerAccountId))
				{
					return false;
				}
			}
			else if (faxListEntry.callPartnerAccountId != null)
			{
				return false;
			}
			return true;
		}

		[LineNumberTable(new byte[]
		{
			160,
			99,
			119,
			124,
			124,
			124,
			124,
			124,
			114,
			124,
			124,
			124
		})]
		public override int hashCode()
		{
			// Starts from id's hash instead of 1, then folds the other nine fields in declaration
			// order with 31 as the multiplier. partial counts as 1 or 0, and a null reference
			// counts as 0. With every reference null and partial true, num stays 0 up to
			// receptionTime, becomes 1 at partial, then 31 and 961, and the result is 29791.
			int num = (this.id != null) ? global::java.lang.String.instancehelper_hashCode(this.id) : 0;
			num = 31 * num + ((this.calledNumber != null) ? global::java.lang.String.instancehelper_hashCode(this.calledNumber) : 0);
			num = 31 * num + ((this.callerNumber != null) ? global::java.lang.String.instancehelper_hashCode(this.callerNumber) : 0);
			num = 31 * num + ((this.callDescription != null) ? global::java.lang.String.instancehelper_hashCode(this.callDescription) : 0);
			num = 31 * num + ((this.folder == null) ? 0 : this.folder.hashCode());
			num = 31 * num + ((this.receptionTime == null) ? 0 : this.receptionTime.hashCode());
			num = 31 * num + (this.partial ? 1 : 0);
			num = 31 * num + ((this.groupId != null) ? global::java.lang.String.instancehelper_hashCode(this.groupId) : 0);
			num = 31 * num + ((this.callerJabberId != null) ? global::java.lang.String.instancehelper_hashCode(this.callerJabberId) : 0);
			return 31 * num + ((this.callPartnerAccountId == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.callPartnerAccountId));
		}

		[LineNumberTable(new byte[]
		{
			159,
			171,
			232,
			77,
			203,
			203,
			235,
			88,
			235,
			70,
			235,
			70
		})]
		public FaxListEntry()
		{
			// Six string fields start empty. id, folder and receptionTime stay null and partial
			// stays false, so a new entry is not a group fax and counts as incoming.
			this.calledNumber = "";
			this.callerNumber = "";
			this.callDescription = "";
			this.groupId = "";
			this.callerJabberId = "";
			this.callPartnerAccountId = "";
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getCalledNumber()
		{
			return this.calledNumber;
		}

		public virtual void setCalledNumber(string calledNumber)
		{
			this.calledNumber = calledNumber;
		}

		public virtual string getCallerNumber()
		{
			return this.callerNumber;
		}

		public virtual void setCallerNumber(string callerNumber)
		{
			this.callerNumber = callerNumber;
		}

		public virtual string getCallDescription()
		{
			return this.callDescription;
		}

		public virtual void setCallDescription(string callDescription)
		{
			this.callDescription = callDescription;
		}

		public virtual global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder getFolder()
		{
			return this.folder;
		}

		public virtual void setFolder(global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder folder)
		{
			this.folder = folder;
		}

		public virtual global::java.util.Date getReceptionTime()
		{
			return this.receptionTime;
		}

		public virtual void setReceptionTime(global::java.util.Date receptionTime)
		{
			this.receptionTime = receptionTime;
		}

		public virtual bool isPartial()
		{
			return this.partial;
		}

		public virtual void setPartial(bool partial)
		{
			// The round trip through an int leaves the flag exactly as passed in.
			int num = partial ? 1 : 0;
			this.partial = (num != 0);
		}

		public virtual string getGroupId()
		{
			return this.groupId;
		}

		public virtual void setGroupId(string groupId)
		{
			this.groupId = groupId;
		}

		[LineNumberTable(154)]
		public virtual bool isGroupFax()
		{
			// Returns true only for a non-null, non-empty groupId. Both the constructor default
			// and null give false, while a value such as g1 gives true.
			return this.groupId != null && !"".Equals(this.groupId);
		}

		[LineNumberTable(158)]
		public virtual bool isIncomingFax()
		{
			// Any folder other than SENT counts as incoming, including a null folder.
			return this.folder != global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.SENT;
		}

		public virtual string getCallerJabberId()
		{
			return this.callerJabberId;
		}

		public virtual void setCallerJabberId(string callerJabberId)
		{
			this.callerJabberId = callerJabberId;
		}

		[LineNumberTable(new byte[]
		{
			160,
			114,
			107,
			119,
			119,
			119,
			119,
			119,
			119,
			119,
			119,
			119,
			119,
			105
		})]
		public override string toString()
		{
			// Builds the text field by field in declaration order, including all ten fields, and
			// closes it with a bracket character.
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder("FaxListEntry [");
			stringBuilder.append("id=").append(this.id);
			stringBuilder.append(", calledNumber=").append(this.calledNumber);
			stringBuilder.append(", callerNumber=").append(this.callerNumber);
			stringBuilder.append(", callDescription=").append(this.callDescription);
			stringBuilder.append(", folder=").append((object)this.folder);
			stringBuilder.append(", receptionTime=").append((object)this.receptionTime);
			stringBuilder.append(", partial=").append(this.partial);
			stringBuilder.append(", groupId=").append(this.groupId);
			stringBuilder.append(", callerJabberId=").append(this.callerJabberId);
			stringBuilder.append(", callPartnerAccountId=").append(this.callPartnerAccountId);
			stringBuilder.append(']');
			return stringBuilder.toString();
		}

		public virtual string getCallPartnerAccountId()
		{
			return this.callPartnerAccountId;
		}

		public virtual void setCallPartnerAccountId(string callPartnerAccountId)
		{
			this.callPartnerAccountId = callPartnerAccountId;
		}

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string id;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string calledNumber;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string callerNumber;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string callDescription;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder folder;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::java.util.Date receptionTime;

		// Two RpcValue entries map this flag: one named isPartial with a minVersion of 22, and one
		// with a maxVersion of 21 and no name.
		[RpcValues(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValues;", "value", new object[] { (byte)91, new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "value", "isPartial", "minVersion", 22 }, new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "maxVersion", 21 } } })]
		private bool partial;

		// Unlike the neighbouring fields, groupId carries a minVersion of 22 in its RpcValue
		// attribute.
		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 22 })]
		private string groupId;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string callerJabberId;

		[RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string callPartnerAccountId;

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
		protected FaxListEntry(SerializationInfo info, StreamingContext context)
		{
			// The public constructor does not run here, so the six empty-string defaults are not
			// applied. The fields come only from readObject.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		private const long serialVersionUID = 1L;
	}
}
