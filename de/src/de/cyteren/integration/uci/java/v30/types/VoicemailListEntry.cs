/*
 * Holds one voicemail list entry as a value object with thirteen fields: strings, a folder value,
 * a java.util.Date start time and an int duration. Callers fill it through the get/set pairs.
 * equals, hashCode and toString each cover all thirteen fields, so entries compare field by field.
 * The fields marked RpcValue are the ones exposed to the RPC layer. The ISerializable members pass
 * .NET serialization on to the Java-style readObject and writeObject routines. isGroupCall is the
 * only method that derives a value, and it reads groupId.
 */
using System;
using global::System.Runtime.Serialization;
using global::de.cyteren.com.rpc.annotation;
using global::java.io;

namespace de.cyteren.integration.uci.java.v30.types
{
	[global::System.Serializable]
	[global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class VoicemailListEntry : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		
		// Returns true for the same reference. Returns false for anything that is not a
		// VoicemailListEntry; a subclass instance passes the is check. It then compares fields one
		// by one, starting with the int duration and returning false at the first mismatch.
		// Strings use Java String equals, with two nulls counting as equal, and startTime uses
		// Date.equals.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 80, 100, 130, 104, 162, 135, 110, 130, 127, 6
			, 130, 127, 6, 130, 127, 6, 130, 127, 6, 130, 110, 130, 127, 6, 130, 127, 6, 130, 
			127, 6, 130, 127, 6, 130, 127, 6, 130, 127, 6, 130 })]
		public override bool equals(object o)
		{
			if ((object)this == o)
			{
				return true;
			}
			// A null o fails the is check, so no separate null test is needed before the cast.
			if (!(o is de.cyteren.integration.uci.java.v30.types.VoicemailListEntry))
			{
				return false;
			}
			de.cyteren.integration.uci.java.v30.types.VoicemailListEntry voicemailListEntry = (de.cyteren.integration.uci.java.v30.types.VoicemailListEntry)o;
			if (duration != voicemailListEntry.duration)
			{
				return false;
			}
			// Null-safe pattern used for every string field: a non-null value on this side is
			// compared with Java String equals, otherwise the other side must be null too. For
			// example, null against "" is unequal.
			if ((id != null) ? !global::java.lang.String.instancehelper_equals(id, (object)voicemailListEntry.id) : (voicemailListEntry.id != null))
			{
				return false;
			}
			if ((cdrId != null) ? !global::java.lang.String.instancehelper_equals(cdrId, (object)voicemailListEntry.cdrId) : (voicemailListEntry.cdrId != null))
			{
				return false;
			}
			if ((mailboxId != null) ? !global::java.lang.String.instancehelper_equals(mailboxId, (object)voicemailListEntry.mailboxId) : (voicemailListEntry.mailboxId != null))
			{
				return false;
			}
			if ((mailboxName != null) ? !global::java.lang.String.instancehelper_equals(mailboxName, (object)voicemailListEntry.mailboxName) : (voicemailListEntry.mailboxName != null))
			{
				return false;
			}
			// folder is compared by reference only, not through its equals method.
			if ((object)folder != (object)voicemailListEntry.folder)
			{
				return false;
			}
			if ((calledNumber != null) ? !global::java.lang.String.instancehelper_equals(calledNumber, (object)voicemailListEntry.calledNumber) : (voicemailListEntry.calledNumber != null))
			{
				return false;
			}
			if ((callerNumber != null) ? !global::java.lang.String.instancehelper_equals(callerNumber, (object)voicemailListEntry.callerNumber) : (voicemailListEntry.callerNumber != null))
			{
				return false;
			}
			if ((callDescription != null) ? !global::java.lang.String.instancehelper_equals(callDescription, (object)voicemailListEntry.callDescription) : (voicemailListEntry.callDescription != null))
			{
				return false;
			}
			// Date.equals is used, so two distinct Date objects holding the same instant count as
			// equal.
			if (((object)startTime != null) ? !startTime.equals((object)voicemailListEntry.startTime) : ((object)voicemailListEntry.startTime != null))
			{
				return false;
			}
			if ((groupId != null) ? !global::java.lang.String.instancehelper_equals(groupId, (object)voicemailListEntry.groupId) : (voicemailListEntry.groupId != null))
			{
				return false;
			}
			if ((callerJabberId != null) ? !global::java.lang.String.instancehelper_equals(callerJabberId, (object)voicemailListEntry.callerJabberId) : (voicemailListEntry.callerJabberId != null))
			{
				return false;
			}
			// The last field's comparison result is returned directly instead of going through
			// another if.
			if (callPartnerAccountId != null)
			{
				return global::java.lang.String.instancehelper_equals(callPartnerAccountId, (object)voicemailListEntry.callPartnerAccountId);
			}
			return voicemailListEntry.callPartnerAccountId == null;
		}

		// Folds the same thirteen fields as equals with the multiply-by-31 pattern, and a null
		// field adds 0. int arithmetic wraps on overflow in the default unchecked context. Equal
		// entries always hash alike because both methods read the same fields. For example, with
		// id "a" (hash 97), duration 0 and every other field null or "", the result is 97 times 31
		// to the twelfth power, wrapped to int.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 131, 119, 124, 124, 124, 124, 124, 124, 124, 124
			, 108, 124, 124, 124 })]
		public override int hashCode()
		{
			int num = (id != null) ? global::java.lang.String.instancehelper_hashCode(id) : 0;
			num = 31 * num + ((cdrId != null) ? global::java.lang.String.instancehelper_hashCode(cdrId) : 0);
			num = 31 * num + ((mailboxId != null) ? global::java.lang.String.instancehelper_hashCode(mailboxId) : 0);
			num = 31 * num + ((mailboxName != null) ? global::java.lang.String.instancehelper_hashCode(mailboxName) : 0);
			num = 31 * num + (((object)folder != null) ? folder.hashCode() : 0);
			num = 31 * num + ((calledNumber != null) ? global::java.lang.String.instancehelper_hashCode(calledNumber) : 0);
			num = 31 * num + ((callerNumber != null) ? global::java.lang.String.instancehelper_hashCode(callerNumber) : 0);
			num = 31 * num + ((callDescription != null) ? global::java.lang.String.instancehelper_hashCode(callDescription) : 0);
			num = 31 * num + (((object)startTime != null) ? startTime.hashCode() : 0);
			// duration is added as its raw value. Two entries that differ only by duration 5
			// versus 6 end up exactly 31 cubed (29791) apart, before wrapping, after the three
			// folds that follow.
			num = 31 * num + duration;
			num = 31 * num + ((groupId != null) ? global::java.lang.String.instancehelper_hashCode(groupId) : 0);
			num = 31 * num + ((callerJabberId != null) ? global::java.lang.String.instancehelper_hashCode(callerJabberId) : 0);
			return 31 * num + ((callPartnerAccountId != null) ? global::java.lang.String.instancehelper_hashCode(callPartnerAccountId) : 0);
		}

		// Only these three strings start as ""; every other reference field starts null and
		// duration starts at 0. A fresh entry therefore has isGroupCall false, and toString prints
		// null for the unset fields.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 168, 232, 115, 235, 70, 235, 70 })]
		public VoicemailListEntry()
		{
			this.groupId = "";
			this.callerJabberId = "";
			this.callPartnerAccountId = "";
		}

		public virtual string getId()
		{
			return id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getMailboxId()
		{
			return mailboxId;
		}

		public virtual void setMailboxId(string mailboxId)
		{
			this.mailboxId = mailboxId;
		}

		public virtual string getMailboxName()
		{
			return mailboxName;
		}

		public virtual void setMailboxName(string mailboxName)
		{
			this.mailboxName = mailboxName;
		}

		public virtual de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder getFolder()
		{
			return folder;
		}

		public virtual void setFolder(de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder folder)
		{
			this.folder = folder;
		}

		public virtual string getCalledNumber()
		{
			return calledNumber;
		}

		public virtual void setCalledNumber(string calledNumber)
		{
			this.calledNumber = calledNumber;
		}

		public virtual string getCallerNumber()
		{
			return callerNumber;
		}

		public virtual void setCallerNumber(string callerNumber)
		{
			this.callerNumber = callerNumber;
		}

		public virtual string getCallDescription()
		{
			return callDescription;
		}

		public virtual void setCallDescription(string callDescription)
		{
			this.callDescription = callDescription;
		}

		public virtual global::java.util.Date getStartTime()
		{
			return startTime;
		}

		public virtual void setStartTime(global::java.util.Date startTime)
		{
			this.startTime = startTime;
		}

		public virtual int getDuration()
		{
			return duration;
		}

		public virtual void setDuration(int duration)
		{
			this.duration = duration;
		}

		public virtual string getGroupId()
		{
			return groupId;
		}

		// Setting null or "" both make isGroupCall return false, yet equals treats the two values
		// as different.
		public virtual void setGroupId(string groupId)
		{
			this.groupId = groupId;
		}

		
		// Returns true only when groupId is non-null and not empty. For example, "7" gives true,
		// while the constructor default "" and null both give false.
		[global::IKVM.Attributes.LineNumberTable(173)]
		public virtual bool isGroupCall()
		{
			if (groupId != null && !global::java.lang.String.instancehelper_equals("", (object)groupId))
			{
				return true;
			}
			return false;
		}

		public virtual string getCdrId()
		{
			return cdrId;
		}

		public virtual void setCdrId(string cdrId)
		{
			this.cdrId = cdrId;
		}

		public virtual string getCallerJabberId()
		{
			return callerJabberId;
		}

		public virtual void setCallerJabberId(string callerJabberId)
		{
			this.callerJabberId = callerJabberId;
		}

		// Builds "VoicemailListEntry [id=..., cdrId=..., ...]" in a fixed field order. A null
		// string, folder or startTime is written as the text null by the Java StringBuilder append
		// methods.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 149, 107, 119, 119, 119, 119, 119, 119, 119, 119
			, 119, 119, 119, 119, 119, 105 })]
		public override string toString()
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder("VoicemailListEntry [");
			stringBuilder.append("id=").append(id);
			stringBuilder.append(", cdrId=").append(cdrId);
			stringBuilder.append(", mailboxId=").append(mailboxId);
			stringBuilder.append(", mailboxName=").append(mailboxName);
			stringBuilder.append(", folder=").append((object)folder);
			stringBuilder.append(", calledNumber=").append(calledNumber);
			stringBuilder.append(", callerNumber=").append(callerNumber);
			stringBuilder.append(", callDescription=").append(callDescription);
			stringBuilder.append(", startTime=").append((object)startTime);
			stringBuilder.append(", duration=").append(duration);
			stringBuilder.append(", groupId=").append(groupId);
			stringBuilder.append(", callerJabberId=").append(callerJabberId);
			stringBuilder.append(", callPartnerAccountId=").append(callPartnerAccountId);
			stringBuilder.append(']');
			return stringBuilder.toString();
		}

		public virtual string getCallPartnerAccountId()
		{
			return callPartnerAccountId;
		}

		public virtual void setCallPartnerAccountId(string callPartnerAccountId)
		{
			this.callPartnerAccountId = callPartnerAccountId;
		}

		// Lets an entry be used where the java.io.Serializable value type is expected by storing
		// the reference inside that value.
		[global::IKVM.Attributes.HideFromJava]
		public static implicit operator global::java.io.Serializable(de.cyteren.integration.uci.java.v30.types.VoicemailListEntry value)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = value;
			return result;
		}

		// Deserialization constructor used by .NET serialization. It fills the fields through the
		// Java-style readObject routine instead of reading SerializationInfo entries itself, and
		// the public constructor's "" defaults are not applied here.
		[global::IKVM.Attributes.HideFromJava]
		protected VoicemailListEntry(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		// Writes the fields through the matching Java-style writeObject routine. It is virtual so
		// a subclass can change what is written.
		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		// Explicit ISerializable implementation that forwards to the protected virtual method, so
		// overrides of that method take effect.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}

		// Java-style serialization version identifier of this class.
		private const long serialVersionUID = 1L;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string id;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string cdrId;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string mailboxId;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string mailboxName;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder folder;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string calledNumber;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string callerNumber;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string callDescription;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::java.util.Date startTime;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private int duration;
		// groupId is the only field in this class whose RpcValue attribute carries a minVersion
		// entry, set to 22.
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 22 })]
		private string groupId;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string callerJabberId;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private string callPartnerAccountId;
	}
}
