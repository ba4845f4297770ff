/*
 * Describes one phone number of a user as a mutable serializable value object: a numeric id, the
 * number text, local and national prefixes, and flags marking internal and fax numbers. UserData
 * holds a list of these, per its Signature attribute. Values are set through setters after the
 * no-argument constructor and read through getters or serialization. There is no equals or
 * hashCode override, so instances compare by identity.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.types
{
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	[global::de.cyteren.com.rpc.annotation.RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	[global::System.Serializable]
	public class UserPhoneNumber : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		// Primitive int, so a new instance reports id 0 until setTelephoneNumberId is called.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal int telephoneNumberId = default(int);
		
		// Both flags start false and are set independently; nothing here stops a number from being
		// marked both internal and fax.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal bool internalNumber = default(bool);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal bool faxNumber = default(bool);
		
		// The number text and the two prefixes are stored separately, exactly as given; nothing
		// here joins or checks them, and any of them can be null.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string phoneNumber = default(string);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string localPrefix = default(string);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string nationalPrefix = default(string);
		
		private const long serialVersionUID = 1L;
		
		[global::IKVM.Attributes.LineNumberTable(20)]
		public UserPhoneNumber()
		{
		}
		
		public virtual bool isInternalNumber()
		{
			return internalNumber;
		}
		
		public virtual void setInternalNumber(bool internalNumber)
		{
			this.internalNumber = internalNumber;
		}
		
		public virtual bool isFaxNumber()
		{
			return faxNumber;
		}
		
		public virtual void setFaxNumber(bool faxNumber)
		{
			this.faxNumber = faxNumber;
		}
		
		public virtual string getPhoneNumber()
		{
			return phoneNumber;
		}
		
		public virtual void setPhoneNumber(string phoneNumber)
		{
			this.phoneNumber = phoneNumber;
		}
		
		public virtual string getLocalPrefix()
		{
			return localPrefix;
		}
		
		public virtual void setLocalPrefix(string localPrefix)
		{
			this.localPrefix = localPrefix;
		}
		
		public virtual string getNationalPrefix()
		{
			return nationalPrefix;
		}
		
		public virtual void setNationalPrefix(string nationalPrefix)
		{
			this.nationalPrefix = nationalPrefix;
		}
		
		public virtual int getTelephoneNumberId()
		{
			return telephoneNumberId;
		}
		
		public virtual void setTelephoneNumberId(int telephoneNumberId)
		{
			this.telephoneNumberId = telephoneNumberId;
		}
		
		// Lets a UserPhoneNumber be passed where a java.io.Serializable is expected, by way of
		// Serializable.Cast.
		[global::IKVM.Attributes.HideFromJava()]
		public static implicit operator global::java.io.Serializable(UserPhoneNumber A_0)
		{
			return global::java.io.Serializable.Cast(A_0);
		}
		
#pragma warning disable 0626
		// Writes the fields through the IKVM runtime's writeObject; the explicit ISerializable
		// method below forwards here.
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Security.SecurityCritical()]
		protected virtual new void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject((object)this, info);
		}
		
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		
		// Restores the fields through readObject without running the public constructor.
		[global::IKVM.Attributes.HideFromJava()]
		protected UserPhoneNumber(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject((object)this, info);
		}
#pragma warning restore 0626
	}
}
