/*
 * Carries one user's account data as a mutable serializable value object: account id, Jabber id,
 * first and last name, email, the ids of the primary internal and external numbers, and a list of
 * UserPhoneNumber entries. Every field is filled through setters after the no-argument constructor
 * and read back through getters or serialization. The class does not override equals or hashCode,
 * so two instances holding the same values are still distinct. Fields are protected internal, so
 * subclasses and code in the same assembly can write them without going through the setters.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.types
{
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	[global::de.cyteren.com.rpc.annotation.RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	[global::System.Serializable]
	public class UserData : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		// Primitive int, so an account id that was never set reads as 0 rather than null.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal int accountId = default(int);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string jabberId = default(string);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string firstName = default(string);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string lastName = default(string);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal string email = default(string);
		
		// Boxed Integer, so null can stand for no primary number, unlike accountId; the external
		// id below works the same way.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal global::java.lang.Integer primaryInternalNumberId = default(global::java.lang.Integer);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal global::java.lang.Integer primaryExternalNumberId = default(global::java.lang.Integer);
		
		// Stored and returned as the same reference, so changes a caller makes to the list after
		// setPhoneNumbers, or through the list from getPhoneNumbers, show up in this object.
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/UserPhoneNumber;>;")]
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		protected internal global::java.util.List phoneNumbers = default(global::java.util.List);
		
		private const long serialVersionUID = 1L;
		
		// Leaves the strings, both number ids and the phone list null, and accountId 0.
		[global::IKVM.Attributes.LineNumberTable(22)]
		public UserData()
		{
		}
		
		public virtual int getAccountId()
		{
			return accountId;
		}
		
		public virtual void setAccountId(int accountId)
		{
			this.accountId = accountId;
		}
		
		public virtual string getJabberId()
		{
			return jabberId;
		}
		
		public virtual void setJabberId(string jabberId)
		{
			this.jabberId = jabberId;
		}
		
		public virtual string getFirstName()
		{
			return firstName;
		}
		
		public virtual void setFirstName(string firstName)
		{
			this.firstName = firstName;
		}
		
		public virtual string getLastName()
		{
			return lastName;
		}
		
		public virtual void setLastName(string lastName)
		{
			this.lastName = lastName;
		}
		
		public virtual string getEmail()
		{
			return email;
		}
		
		public virtual void setEmail(string email)
		{
			this.email = email;
		}
		
		public virtual global::java.lang.Integer getPrimaryInternalNumberId()
		{
			return primaryInternalNumberId;
		}
		
		public virtual void setPrimaryInternalNumberId(global::java.lang.Integer primaryInternalNumberId)
		{
			this.primaryInternalNumberId = primaryInternalNumberId;
		}
		
		public virtual global::java.lang.Integer getPrimaryExternalNumberId()
		{
			return primaryExternalNumberId;
		}
		
		public virtual void setPrimaryExternalNumberId(global::java.lang.Integer primaryExternalNumberId)
		{
			this.primaryExternalNumberId = primaryExternalNumberId;
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/UserPhoneNumber;>;")]
		public virtual global::java.util.List getPhoneNumbers()
		{
			return phoneNumbers;
		}
		
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/UserPhoneNumber;>;)V")]
		public virtual void setPhoneNumbers(global::java.util.List phoneNumbers)
		{
			this.phoneNumbers = phoneNumbers;
		}
		
		// Lets a UserData be passed where a java.io.Serializable is expected, by way of
		// Serializable.Cast.
		[global::IKVM.Attributes.HideFromJava()]
		public static implicit operator global::java.io.Serializable(UserData A_0)
		{
			return global::java.io.Serializable.Cast(A_0);
		}
		
#pragma warning disable 0626
		// Writes the fields through the IKVM runtime's writeObject; the explicit ISerializable
		// method below forwards here, so a subclass override is what formatters call.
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
		protected UserData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject((object)this, info);
		}
#pragma warning restore 0626
	}
}
