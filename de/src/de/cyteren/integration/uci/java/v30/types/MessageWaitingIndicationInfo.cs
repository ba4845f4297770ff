/*
 * Carries a message waiting indication together with a voice mailbox id and name and a
 * new-messages count, all as strings. Each field's RpcValue attribute gives minVersion the value
 * 30. equals and hashCode use only messageWatingIndication and voiceMailBoxName. Two objects that
 * differ only in voiceMailBoxId or newMessagesCount therefore compare equal and hash alike.
 * toString prints only messageWatingIndication, and serialization passes through IKVM's Java
 * helpers.
 */
using System;
using ikvm.extensions;
using java.io;
using java.lang;

namespace de.cyteren.integration.uci.java.v30.types
{
	[Serializable]
	[global::de.cyteren.com.rpc.annotation.RpcValueObject]
	public class MessageWaitingIndicationInfo : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// The attribute's argument array names the annotation type and sets its minVersion element
		/// to 30. The three fields below carry the same arguments.
		/// </summary>
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;",
			"minVersion",
			30
		})]
		private string messageWatingIndication;

		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;",
			"minVersion",
			30
		})]
		private string voiceMailBoxId;

		/// <summary>
		/// The equals and hashCode methods use this field along with messageWatingIndication.
		/// </summary>
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;",
			"minVersion",
			30
		})]
		private string voiceMailBoxName;

		/// <summary>
		/// The count is held as a string and is never parsed within this class.
		/// </summary>
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;",
			"minVersion",
			30
		})]
		private string newMessagesCount;

		[global::IKVM.Attributes.LineNumberTable(20)]
		public MessageWaitingIndicationInfo()
		{
		}

		public virtual string getVoiceMailBoxId()
		{
			return this.voiceMailBoxId;
		}

		public virtual void setVoiceMailBoxId(string voiceMailBoxId)
		{
			this.voiceMailBoxId = voiceMailBoxId;
		}

		public virtual string getNewMessagesCount()
		{
			return this.newMessagesCount;
		}

		/// <summary>
		/// Any string is accepted here, including null or a non-numeric value.
		/// </summary>
		public virtual void setNewMessagesCount(string newMessagesCount)
		{
			this.newMessagesCount = newMessagesCount;
		}

		public virtual string getVoiceMailBoxName()
		{
			return this.voiceMailBoxName;
		}

		public virtual void setVoiceMailBoxName(string voiceMailBoxName)
		{
			this.voiceMailBoxName = voiceMailBoxName;
		}

		public virtual string getMessageWatingIndication()
		{
			return this.messageWatingIndication;
		}

		public virtual void setMessageWatingIndication(string messageWatingIndication)
		{
			this.messageWatingIndication = messageWatingIndication;
		}

		[global::IKVM.Attributes.LineNumberTable(101)]
		public override string toString()
		{
			// Only messageWatingIndication appears in the output. The mailbox id, mailbox name and
			// count are left out.
			return new global::java.lang.StringBuilder().append("MessageWaitingIndicationInfo [messageWatingIndication=").append(this.messageWatingIndication).append("]").toString();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			56,
			99,
			98,
			124,
			124
		})]
		public override int hashCode()
		{
			// The two fields are combined with Java's 31-multiplier scheme, in which a null
			// contributes 0. With both fields null, the value goes 1 → 31 → 961.
			int hashCode = 1;
			hashCode = 31 * hashCode + ((this.messageWatingIndication == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.messageWatingIndication));
			return 31 * hashCode + ((this.voiceMailBoxName == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.voiceMailBoxName));
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			65,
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
			130
		})]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// The exact runtime type must match, so subclass instances never compare equal.
			if (base.GetType() != obj.GetType())
			{
				return false;
			}
			MessageWaitingIndicationInfo messageWaitingIndicationInfo = (MessageWaitingIndicationInfo)obj;
			// Two null values count as equal. A null value on only one side makes the objects
			// unequal.
			if (this.messageWatingIndication == null)
			{
				if (messageWaitingIndicationInfo.messageWatingIndication != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.messageWatingIndication, messageWaitingIndicationInfo.messageWatingIndication))
			{
				return false;
			}
			// This is the last field compared. voiceMailBoxId and newMessagesCount are never
			// examined.
			if (this.voiceMailBoxName == null)
			{
				if (messageWaitingIndicationInfo.voiceMailBoxName != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.voiceMailBoxName, messageWaitingIndicationInfo.voiceMailBoxName))
			{
				return false;
			}
			return true;
		}

		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// The IKVM Java serialization helper writes all four fields into the
			// SerializationInfo, including the two that equals ignores.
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
		protected MessageWaitingIndicationInfo(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
