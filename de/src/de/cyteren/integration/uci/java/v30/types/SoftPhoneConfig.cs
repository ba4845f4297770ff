/*
 * A serializable value object carrying a SIP user id, password, address and port, each marked for
 * RPC transfer from minVersion 30. The address field sipIP is read and written through getRealm
 * and setRealm, while equals, hashCode and toString refer to it as sipIP. equals and hashCode
 * cover all four fields, and ISerializable support forwards to ikvm's serialization helpers.
 */
using System;
namespace de.cyteren.integration.uci.java.v30.types
{
	[Serializable]
	[de.cyteren.com.rpc.annotation.RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class SoftPhoneConfig : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		
		private const long serialVersionUID = 1L;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private global::System.String sipUserId;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private global::System.String sipPassword;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private global::System.String sipIP;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private int sipPort;

		// Leaves every field at its default: the three strings null and sipPort 0.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 178, 104 })]
		public SoftPhoneConfig()
			: 
			base()
		{
		}
		
		public virtual global::System.String getSipUserId()
		{
			return sipUserId;
		}
		
		public virtual void setSipUserId(global::System.String sipUserId)
		{
			this.sipUserId = sipUserId;
		}
		
		public virtual global::System.String getSipPassword()
		{
			return sipPassword;
		}
		
		public virtual void setSipPassword(global::System.String sipPassword)
		{
			this.sipPassword = sipPassword;
		}
		
		// Returns the sipIP field; there is no separate realm field.
		public virtual global::System.String getRealm()
		{
			return sipIP;
		}
		
		// Writes sipIP, so the value set here is what toString prints after sipIP= and what equals
		// compares.
		public virtual void setRealm(global::System.String realm)
		{
			sipIP = realm;
		}
		
		public virtual int getSipPort()
		{
			return sipPort;
		}
		
		// No range check; any int, including 0 or a negative value, is stored.
		public virtual void setSipPort(int sipPort)
		{
			this.sipPort = sipPort;
		}

		// 31-multiplier hash over sipIP, sipPassword, sipPort and sipUserId in that order,
		// starting at 1, with null strings contributing 0. Example: a default instance steps 31,
		// 961, 29791, 923521.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 54, 99, 98, 124, 124, 108, 124 })]
		public override int hashCode()
		{
			int result = 1;
			result = 31 * result + (sipIP != null ? global::java.lang.String.instancehelper_hashCode(sipIP) : 0);
			result = 31 * result + (sipPassword != null ? global::java.lang.String.instancehelper_hashCode(sipPassword) : 0);
			result = 31 * result + sipPort;
			result = 31 * result + (sipUserId != null ? global::java.lang.String.instancehelper_hashCode(sipUserId) : 0);
			return result;
		}

		// Same field order as hashCode; the runtime types must be identical, strings compare by
		// content with null matching only null, and sipPort compares by value.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 68, 100, 130, 99, 130, 110, 130, 103, 104, 104,
			130, 115, 130, 104, 104, 130, 115, 130, 110, 130, 104, 104, 130,
			115, 130 })]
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
			if (GetType() != obj.GetType())
			{
				return false;
			}
			SoftPhoneConfig other = (SoftPhoneConfig)obj;
			if (sipIP == null)
			{
				if (other.sipIP != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(sipIP, (object)other.sipIP))
			{
				return false;
			}
			if (sipPassword == null)
			{
				if (other.sipPassword != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(sipPassword, (object)other.sipPassword))
			{
				return false;
			}
			if (sipPort != other.sipPort)
			{
				return false;
			}
			if (sipUserId == null)
			{
				if (other.sipUserId != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(sipUserId, (object)other.sipUserId))
			{
				return false;
			}
			return true;
		}

		// Plain field dump; null strings print as null.
		[global::IKVM.Attributes.LineNumberTable(160)]
		public override global::System.String toString()
		{
			return new global::java.lang.StringBuilder()
				.append("SoftPhoneConfig [sipUserId=").append(sipUserId)
				.append(", sipPassword=").append(sipPassword)
				.append(", sipIP=").append(sipIP)
				.append(", sipPort=").append(sipPort)
				.append("]")
				.toString();
		}

		// Delegates to ikvm's writeObject; the explicit interface member below forwards here, and
		// the protected constructor reverses the process through readObject.
		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected SoftPhoneConfig(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: 
			base()
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
