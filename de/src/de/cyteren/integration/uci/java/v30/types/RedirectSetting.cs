/*
 * A serializable value object holding one call-redirect rule: its kind, the called number it
 * applies to, whether it is on, where calls go, the mailboxes involved and a timeout. RPC
 * annotations mark each field for transfer, some only from minVersion 22 and two under another
 * value name up to maxVersion 21. Besides plain accessors, equals and hashCode cover all twelve
 * fields so settings with identical content match, toString prints every field, and
 * isGroupRedirect derives a flag from groupId. Binary serialization goes through the ISerializable
 * members at the end.
 */
using System;
namespace de.cyteren.integration.uci.java.v30.types
{
	[Serializable]
	[de.cyteren.com.rpc.annotation.RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class RedirectSetting : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		
		private const long serialVersionUID = 1L;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private de.cyteren.integration.uci.java.v30.values.RedirectSettingType type;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::System.String calledNumber;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::System.String distinctCalledNumber;
		
		// Carries minVersion 22, unlike the earlier fields, which have no version bound.
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 22 })]
		private global::System.String calledNumberId;
		
		// The RpcValues list gives groupId two entries: one under the value name isGroupCall with
		// rpcType Boolean and maxVersion 21, and a plain one from minVersion 22, so the field is
		// described differently on either side of that boundary.
		[de.cyteren.com.rpc.annotation.RpcValues(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValues;", "value", new object[] { (byte)91, new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "value", "isGroupCall", "rpcType", new object[] { (byte)101, "Lde/cyteren/com/rpc/annotation/RpcValueType, uci-all, Version=3/0/0/581, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "Boolean" }, "maxVersion", 21 }, new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 22 } } })]
		private global::System.String groupId;
		
		// Same pattern as groupId: value name isEnabled up to maxVersion 21, then the plain field
		// from minVersion 22.
		[de.cyteren.com.rpc.annotation.RpcValues(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValues;", "value", new object[] { (byte)91, new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "value", "isEnabled", "maxVersion", 21 }, new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 22 } } })]
		private bool enabled;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType destinationType;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::System.String destination;
		
		// Holds Mailbox elements per its generic signature; the list is kept by reference, so
		// equals and hashCode follow any later change to its contents.
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/Mailbox;>;")]
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private global::java.util.List mailboxes;
		
		// No range is enforced; setTimeout stores any int, including zero or negatives.
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private int timeout;
		
		// This field and lastDestinationNumber appear only from minVersion 22 and start as empty
		// strings.
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 22 })]
		private global::System.String lastDestinationMailbox;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 22 })]
		private global::System.String lastDestinationNumber;

		// Four string fields start as empty strings rather than null; calledNumber,
		// distinctCalledNumber, calledNumberId, mailboxes, type and destinationType stay null,
		// enabled false and timeout 0, so callers reading those must allow for null.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 171, 232, 100, 235, 85, 235, 
			85, 235, 71 })]
		public RedirectSetting()
			: 
			base()
		{
			groupId = "";
			destination = "";
			lastDestinationMailbox = "";
			lastDestinationNumber = "";
		}
		
		// Wraps each string field in single quotes so an empty value shows as '' and stays
		// distinct from null; type, destinationType and mailboxes are appended through their own
		// toString, or as null.
		[global::IKVM.Attributes.LineNumberTable(119)]
		public override global::System.String toString()
		{
			return new global::java.lang.StringBuilder()
				.append("RedirectSetting{type=").append((object)type)
				.append(", calledNumber='").append(calledNumber).append('\'')
				.append(", distinctCalledNumber='").append(distinctCalledNumber).append('\'')
				.append(", calledNumberId='").append(calledNumberId).append('\'')
				.append(", groupId='").append(groupId).append('\'')
				.append(", enabled=").append(enabled)
				.append(", destinationType=").append((object)destinationType)
				.append(", destination='").append(destination).append('\'')
				.append(", mailboxes=").append((object)mailboxes)
				.append(", timeout=").append(timeout)
				.append(", lastDestinationMailbox='").append(lastDestinationMailbox).append('\'')
				.append(", lastDestinationNumber='").append(lastDestinationNumber).append('\'')
				.append('}')
				.toString();
		}
		
		public virtual de.cyteren.integration.uci.java.v30.values.RedirectSettingType getType()
		{
			return type;
		}
		
		public virtual void setType(de.cyteren.integration.uci.java.v30.values.RedirectSettingType type)
		{
			this.type = type;
		}
		
		public virtual global::System.String getCalledNumber()
		{
			return calledNumber;
		}
		
		public virtual void setCalledNumber(global::System.String calledNumber)
		{
			this.calledNumber = calledNumber;
		}

		public virtual bool isEnabled()
		{
			return enabled;
		}
		
		public virtual void setEnabled(bool enabled)
		{
			this.enabled = enabled;
		}
		
		public virtual de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType getDestinationType()
		{
			return destinationType;
		}
		
		public virtual void setDestinationType(de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType destinationType)
		{
			this.destinationType = destinationType;
		}
		
		public virtual global::System.String getDestination()
		{
			return destination;
		}
		
		public virtual void setDestination(global::System.String destination)
		{
			this.destination = destination;
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/Mailbox;>;")]
		public virtual global::java.util.List getMailboxes()
		{
			return mailboxes;
		}
		
		// Stores the caller's list itself, so later edits by the caller show up here and in
		// hashCode.
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/Mailbox;>;)V")]
		public virtual void setMailboxes(global::java.util.List mailboxes)
		{
			this.mailboxes = mailboxes;
		}
		
		public virtual int getTimeout()
		{
			return timeout;
		}
		
		public virtual void setTimeout(int timeout)
		{
			this.timeout = timeout;
		}

		// True only when groupId is neither null nor empty; with the constructor's empty default,
		// a new instance returns false until setGroupId gives it a non-empty value.
		[global::IKVM.Attributes.LineNumberTable(192)]
		public virtual bool isGroupRedirect()
		{
			return groupId != null && !global::java.lang.String.instancehelper_equals("", (object)groupId);
		}
		
		public virtual global::System.String getGroupId()
		{
			return groupId;
		}
		
		public virtual void setGroupId(global::System.String groupId)
		{
			this.groupId = groupId;
		}
		
		public virtual global::System.String getLastDestinationMailbox()
		{
			return lastDestinationMailbox;
		}
		
		public virtual void setLastDestinationMailbox(global::System.String lastDestinationMailbox)
		{
			this.lastDestinationMailbox = lastDestinationMailbox;
		}
		
		public virtual global::System.String getLastDestinationNumber()
		{
			return lastDestinationNumber;
		}
		
		public virtual void setLastDestinationNumber(global::System.String lastDestinationNumber)
		{
			this.lastDestinationNumber = lastDestinationNumber;
		}
		
		public virtual global::System.String getCalledNumberId()
		{
			return calledNumberId;
		}
		
		public virtual void setCalledNumberId(global::System.String calledNumberId)
		{
			this.calledNumberId = calledNumberId;
		}
		
		public virtual global::System.String getDistinctCalledNumber()
		{
			return distinctCalledNumber;
		}
		
		public virtual void setDistinctCalledNumber(global::System.String distinctCalledNumber)
		{
			this.distinctCalledNumber = distinctCalledNumber;
		}

		// Standard 31-multiplier hash starting from 1, with a null field contributing 0. Every
		// field used here is also compared in equals, so equal objects hash alike; changing the
		// field set of only one of the two methods breaks that pairing.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 123, 99, 98, 124, 124, 124, 124, 124, 122,
			124, 100, 120, 100, 120, 124, 108, 124 })]
		public override int hashCode()
		{
			int result = 1;
			result = 31 * result + (calledNumber != null ? global::java.lang.String.instancehelper_hashCode(calledNumber) : 0);
			result = 31 * result + (distinctCalledNumber != null ? global::java.lang.String.instancehelper_hashCode(distinctCalledNumber) : 0);
			result = 31 * result + (calledNumberId != null ? global::java.lang.String.instancehelper_hashCode(calledNumberId) : 0);
			result = 31 * result + (destination != null ? global::java.lang.String.instancehelper_hashCode(destination) : 0);
			result = 31 * result + (destinationType != null ? destinationType.hashCode() : 0);
			// Booleans contribute 1231 for true and 1237 for false, the values Java's
			// Boolean.hashCode uses.
			result = 31 * result + (!enabled ? 1237 : 1231);
			result = 31 * result + (groupId != null ? global::java.lang.String.instancehelper_hashCode(groupId) : 0);
			result = 31 * result + (lastDestinationMailbox != null ? global::java.lang.String.instancehelper_hashCode(lastDestinationMailbox) : 0);
			result = 31 * result + (lastDestinationNumber != null ? global::java.lang.String.instancehelper_hashCode(lastDestinationNumber) : 0);
			// Uses the list's element-based hash, so mutating the list while the object sits in a
			// hash-based collection leaves it under a stale bucket.
			result = 31 * result + (mailboxes != null ? mailboxes.hashCode() : 0);
			// timeout enters as its raw int value.
			result = 31 * result + timeout;
			result = 31 * result + (type != null ? type.hashCode() : 0);
			return result;
		}
		
		// Checks identity, null and exact runtime type, then each field in the same order hashCode
		// uses. Strings and mailboxes compare by content, with null matching only null; type and
		// destinationType compare by reference.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 144, 100, 130, 99, 130, 110, 130, 103, 104,
			104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115,
			130, 104, 104, 130, 115, 130, 110, 130, 110, 130, 104, 104, 130,
			115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104,
			104, 130, 115, 130, 110, 130, 110, 130 })]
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
			// Exact GetType equality rather than an is-check, so a subclass instance never equals
			// a plain RedirectSetting with identical fields, and the result stays symmetric.
			if (GetType() != obj.GetType())
			{
				return false;
			}
			RedirectSetting other = (RedirectSetting)obj;
			if (calledNumber == null)
			{
				if (other.calledNumber != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(calledNumber, (object)other.calledNumber))
			{
				return false;
			}
			if (distinctCalledNumber == null)
			{
				if (other.distinctCalledNumber != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(distinctCalledNumber, (object)other.distinctCalledNumber))
			{
				return false;
			}
			if (calledNumberId == null)
			{
				if (other.calledNumberId != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(calledNumberId, (object)other.calledNumberId))
			{
				return false;
			}
			if (destination == null)
			{
				if (other.destination != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(destination, (object)other.destination))
			{
				return false;
			}
			// Reference comparison: only the very same destinationType object matches, and null
			// matches only null.
			if ((object)destinationType != (object)other.destinationType)
			{
				return false;
			}
			if (enabled != other.enabled)
			{
				return false;
			}
			if (groupId == null)
			{
				if (other.groupId != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(groupId, (object)other.groupId))
			{
				return false;
			}
			if (lastDestinationMailbox == null)
			{
				if (other.lastDestinationMailbox != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(lastDestinationMailbox, (object)other.lastDestinationMailbox))
			{
				return false;
			}
			if (lastDestinationNumber == null)
			{
				if (other.lastDestinationNumber != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(lastDestinationNumber, (object)other.lastDestinationNumber))
			{
				return false;
			}
			if (mailboxes == null)
			{
				if (other.mailboxes != null)
				{
					return false;
				}
			}
			else if (!mailboxes.equals((object)other.mailboxes))
			{
				return false;
			}
			if (timeout != other.timeout)
			{
				return false;
			}
			// type also compares by reference; reaching the end means all twelve fields matched.
			if ((object)type != (object)other.type)
			{
				return false;
			}
			return true;
		}
		
		// Passes this object and info to ikvm's Serialization.writeObject; being protected
		// virtual, a subclass can override the write path.
		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		// Explicit ISerializable member that only forwards to the protected virtual method above,
		// so subclass overrides take effect.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData(info, context);
		}

		// Deserialization constructor: base() runs, then readObject restores fields from info; the
		// public constructor's empty-string defaults are not applied on this path.
		[global::IKVM.Attributes.HideFromJava]
		protected RedirectSetting(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: 
			base()
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
