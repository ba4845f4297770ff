/*
 * A serializable value object holding a user's status fields: account id, do-not-disturb and
 * always-redirect flags, chat presence with message, avatar hash and telephony state. Every field
 * carries RpcValue and the class carries RpcValueObject, so an RPC layer can treat the class as a
 * value. The equals and hashCode methods read the same seven fields, so two instances that compare
 * equal always hash the same. For .NET serialization, ISerializable and the protected constructor
 * pass the field state through the IKVM serialization helpers. A default-built instance starts
 * with chat presence UNAVAILABLE, empty strings, a zero account id, false flags and a null
 * telephony state.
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

namespace de.cyteren.integration.uci.java.v30.types
{
	/// <summary>
	/// Implements lists java.io.Serializable so the Java side sees the class as serializable, and
	/// the explicit __Interface base makes the same true for .NET code.
	/// </summary>
	[ImplementsAttribute(new string[]
	{
		"java.io.Serializable"
	})]
	[global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[]
	{
		(byte)64,
		"Lde/cyteren/com/rpc/annotation/RpcValueObject;"
	})]
	[Serializable]
	public class UserState : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		private const long serialVersionUID = 1L;
		// Protected internal, so code in the same assembly and subclasses can read and write the
		// field without going through the accessors.
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal int accountId;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal bool doNotDisturbSetting;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal bool redirectAlwaysActive;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal global::de.cyteren.integration.uci.java.v30.values.ChatPresence chatPresence;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal string chatPresenceMessage;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal string avatarHash;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[]
		{
			(byte)64,
			"Lde/cyteren/com/rpc/annotation/RpcValue;"
		})]
		protected internal global::de.cyteren.integration.uci.java.v30.values.TelephonyState telephonyState;
		
		// Builds a 31-based hash over all seven fields, with 0 for each null reference; under
		// default unchecked integer arithmetic, products past int range wrap rather than throw.
		[LineNumberTable(new byte[]
		{
			101,
			99,
			98,
			113,
			124,
			124,
			122,
			124,
			122,
			124
		})]
		public override int hashCode()
		{
			int num = 1;
			// Starting from 1 with accountId 7, num becomes 31 * 1 + 7 = 38 before the next field
			// is folded in.
			num = 31 * num + global::java.lang.Integer.hashCode(this.accountId);
			num = 31 * num + ((this.chatPresence == null) ? 0 : this.chatPresence.hashCode());
			num = 31 * num + ((this.chatPresenceMessage == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.chatPresenceMessage));
			// 1231 for true and 1237 for false are the constants java.lang.Boolean.hashCode uses,
			// so a flag adds the same value it would in Java.
			num = 31 * num + ((!this.doNotDisturbSetting) ? 1237 : 1231);
			num = 31 * num + ((this.avatarHash == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.avatarHash));
			num = 31 * num + ((!this.redirectAlwaysActive) ? 1237 : 1231);
			return 31 * num + ((this.telephonyState == null) ? 0 : this.telephonyState.hashCode());
		}
		
		[LineNumberTable(new byte[]
		{
			115,
			100,
			130,
			99,
			130,
			110,
			130,
			103,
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
			// Requires the exact runtime type, so a subclass instance is never equal to a plain
			// UserState, even with identical fields.
			if (!object.ReferenceEquals(base.GetType(), obj.GetType()))
			{
				return false;
			}
			UserState userState = (UserState)obj;
			// Chat presence is compared by reference identity, not by equals, so only the same
			// instance matches; hashCode stays consistent because identical instances hash
			// identically.
			if (this.chatPresence != userState.chatPresence)
			{
				return false;
			}
			// A null message equals only another null; otherwise String equals compares the text.
			if (this.chatPresenceMessage == null)
			{
				if (userState.chatPresenceMessage != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.chatPresenceMessage, userState.chatPresenceMessage))
			{
				return false;
			}
			if (this.doNotDisturbSetting != userState.doNotDisturbSetting)
			{
				return false;
			}
			if (this.avatarHash == null)
			{
				if (userState.avatarHash != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.avatarHash, userState.avatarHash))
			{
				return false;
			}
			if (this.redirectAlwaysActive != userState.redirectAlwaysActive)
			{
				return false;
			}
			// Telephony state, like chat presence, is compared by reference.
			if (this.telephonyState != userState.telephonyState)
			{
				return false;
			}
			if (this.accountId != userState.accountId)
			{
				return false;
			}
			return true;
		}
		
		[LineNumberTable(new byte[]
		{
			17,
			232,
			42,
			235,
			70,
			235,
			71,
			235,
			74
		})]
		public UserState()
		{
			// The field values set here are the defaults for a new user state; telephonyState
			// stays null.
			this.chatPresence = global::de.cyteren.integration.uci.java.v30.values.ChatPresence.UNAVAILABLE;
			this.chatPresenceMessage = "";
			this.avatarHash = "";
		}
		
		[LineNumberTable(new byte[]
		{
			23,
			232,
			36,
			235,
			70,
			235,
			71,
			235,
			80,
			99,
			108,
			108,
			108,
			108,
			108,
			108,
			140
		})]
		public UserState(UserState source)
		{
			this.chatPresence = global::de.cyteren.integration.uci.java.v30.values.ChatPresence.UNAVAILABLE;
			this.chatPresenceMessage = "";
			this.avatarHash = "";
			// A null source leaves the defaults set above; otherwise each field is copied by plain
			// assignment, so both instances share the same string and state references.
			if (source != null)
			{
				this.accountId = source.accountId;
				this.doNotDisturbSetting = source.doNotDisturbSetting;
				this.redirectAlwaysActive = source.redirectAlwaysActive;
				this.chatPresence = source.chatPresence;
				this.chatPresenceMessage = source.chatPresenceMessage;
				this.avatarHash = source.avatarHash;
				this.telephonyState = source.telephonyState;
			}
		}
		
		public virtual bool isDoNotDisturbSetting()
		{
			return this.doNotDisturbSetting;
		}
		
		public virtual void setDoNotDisturbSetting(bool doNotDisturbSetting)
		{
			// The value passes through 0 or 1 and back, so the stored flag always equals the
			// argument.
			bool flag = doNotDisturbSetting;
			int doNotDisturbSetting2;
			if (flag)
			{
				doNotDisturbSetting2 = 1;
			}
			else
			{
				doNotDisturbSetting2 = 0;
			}
			flag = (doNotDisturbSetting2 != 0);
			this.doNotDisturbSetting = flag;
		}
		
		public virtual bool isRedirectAlwaysActive()
		{
			return this.redirectAlwaysActive;
		}

		public virtual void setRedirectAlwaysActive(bool redirectAlwaysActive)
		{
			bool flag = redirectAlwaysActive;
			int redirectAlwaysActive2;
			if (flag)
			{
				redirectAlwaysActive2 = 1;
			}
			else
			{
				redirectAlwaysActive2 = 0;
			}
			flag = (redirectAlwaysActive2 != 0);
			this.redirectAlwaysActive = flag;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.ChatPresence getChatPresence()
		{
			return this.chatPresence;
		}
		
		public virtual void setChatPresence(global::de.cyteren.integration.uci.java.v30.values.ChatPresence chatPresence)
		{
			this.chatPresence = chatPresence;
		}
		
		public virtual string getChatPresenceMessage()
		{
			return this.chatPresenceMessage;
		}
		
		public virtual void setChatPresenceMessage(string chatPresenceMessage)
		{
			this.chatPresenceMessage = chatPresenceMessage;
		}
		
		public virtual string getAvatarHash()
		{
			return this.avatarHash;
		}
		
		public virtual void setAvatarHash(string hash)
		{
			this.avatarHash = hash;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.TelephonyState getTelephonyState()
		{
			return this.telephonyState;
		}
		
		public virtual void setTelephonyState(global::de.cyteren.integration.uci.java.v30.values.TelephonyState telephonyState)
		{
			this.telephonyState = telephonyState;
		}
		
		public virtual int getAccountId()
		{
			return this.accountId;
		}
		
		public virtual void setAccountId(int accountId)
		{
			this.accountId = accountId;
		}
		
		[LineNumberTable(143)]
		public override string toString()
		{
			// The avatar hash appears under the label avatarImageId, so search log output for that
			// label, not for avatarHash.
			return new StringBuilder().append("UserState [accountId=").append(this.accountId).append(", doNotDisturbSetting=").append(this.doNotDisturbSetting).append(", redirectAlwaysActive=").append(this.redirectAlwaysActive).append(", chatPresence=").append((object)this.chatPresence).append(", chatPresenceMessage=").append(this.chatPresenceMessage).append(", avatarImageId=").append(this.avatarHash).append(", telephonyState=").append((object)this.telephonyState).append("]").toString();
		}

		[HideFromJava]
		public static implicit operator global::java.io.Serializable(UserState value)
		{
			global::java.io.Serializable serializable;
			// Wraps the instance in the java.io.Serializable struct by storing it in that struct's
			// single reference field, with no copy.
			serializable.__n419d09ce27d40ccf8a2fb2a7 = value;
			return serializable;
		}
		
		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Hands the object to the IKVM serialization helper, which writes the Java-visible
			// state into the SerializationInfo.
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The explicit interface member forwards to the protected virtual method, so a
			// subclass override also runs when serialization calls through ISerializable.
			this.GetObjectData(info, context);
		}

		[HideFromJava]
		protected UserState(SerializationInfo info, StreamingContext context)
		{
			// Restores state with the matching IKVM read helper; field initialisation from the
			// public constructors does not run on this path.
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
