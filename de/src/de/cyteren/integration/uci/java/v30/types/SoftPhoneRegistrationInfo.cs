/*
 * A serializable value object holding only a SIP user id, marked for RPC transfer from minVersion
 * 30, with content-based equals and hashCode and ISerializable support through ikvm's
 * serialization helpers.
 */
using System;
namespace de.cyteren.integration.uci.java.v30.types
{
	[Serializable]
	[de.cyteren.com.rpc.annotation.RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class SoftPhoneRegistrationInfo : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{

		private const long serialVersionUID = 1L;

		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private global::System.String sipUserId;

		// sipUserId starts as null.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 172, 104 })]
		public SoftPhoneRegistrationInfo()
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

		// One 31-multiplier step from 1: a null id gives 31, and an id of "a" gives 31 + 97 = 128,
		// 97 being Java's String hash of that single character.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 3, 99, 98, 124 })]
		public override int hashCode()
		{
			int result = 1;
			result = 31 * result + (sipUserId != null ? global::java.lang.String.instancehelper_hashCode(sipUserId) : 0);
			return result;
		}

		// Equal when both ids are null or both hold the same characters; the exact runtime type is
		// required, so a subclass instance never matches.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 14, 100, 130, 99, 130, 110, 130, 103, 104, 104,
			130, 115, 130 })]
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
			SoftPhoneRegistrationInfo other = (SoftPhoneRegistrationInfo)obj;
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

		// Prints null for a missing id.
		[global::IKVM.Attributes.LineNumberTable(89)]
		public override global::System.String toString()
		{
			return new global::java.lang.StringBuilder()
				.append("SoftPhoneRegistrationInfo [sipUserId=").append(sipUserId)
				.append("]")
				.toString();
		}

		// Writes through ikvm's Serialization.writeObject; the explicit interface member forwards
		// here so a subclass can override.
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

		// Deserialization path: fields come from info via readObject, not from the public
		// constructor.
		[global::IKVM.Attributes.HideFromJava]
		protected SoftPhoneRegistrationInfo(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		: 
			base()
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
