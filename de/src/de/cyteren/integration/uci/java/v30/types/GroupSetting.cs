/*
 * Describes one group setting: an id, a name, a logged-on flag, a logon id and a list of
 * PhoneNumber objects, all exposed to the RPC layer through RpcValue attributes. Equality and
 * hashing follow Java's value-object conventions over all five fields. Each accessor stores and
 * returns values as given and performs no copying. Serialization passes through IKVM's Java
 * serialization helpers.
 */
using System;
using ikvm.extensions;
using java.io;
using java.lang;
using java.util;

namespace de.cyteren.integration.uci.java.v30.types
{
	[Serializable]
	[global::de.cyteren.com.rpc.annotation.RpcValueObject]
	public class GroupSetting : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		private const long serialVersionUID = 1L;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string id;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string name;

		/// <summary>
		/// Defaults to false until setLoggedOn is called.
		/// </summary>
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private bool loggedOn;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string logonId;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/PhoneNumber;>;")]
		private global::java.util.List phoneNumbers;

		/// <summary>
		/// Leaves every reference field null and loggedOn false.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(23)]
		public GroupSetting()
		{
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getName()
		{
			return this.name;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/PhoneNumber;>;")]
		public virtual global::java.util.List getPhoneNumbers()
		{
			return this.phoneNumbers;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/PhoneNumber;>;)V")]
		public virtual void setPhoneNumbers(global::java.util.List phoneNumbers)
		{
			// The list is stored by reference, so later changes the caller makes to it alter this
			// object's hashCode and equals results.
			this.phoneNumbers = phoneNumbers;
		}

		[global::IKVM.Attributes.LineNumberTable(74)]
		public override string toString()
		{
			// The loggedOn flag prints as true or false, and null strings or a null list print as
			// "null".
			return new global::java.lang.StringBuilder().append("GroupSetting [id=").append(this.id).append(", name=").append(this.name).append(", loggedOn=").append(this.loggedOn).append(", logonId=").append(this.logonId).append(", phoneNumbers=").append(this.phoneNumbers).append("]").toString();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			30,
			99,
			98,
			124,
			122,
			124,
			124,
			124
		})]
		public override int hashCode()
		{
			// The hash uses Java's 31-multiplier scheme, in which a null field contributes 0. With
			// every field null and loggedOn false, the value goes 1 → 31 → 961 + 1237 = 2198 →
			// 68138 → 2112278 → 65480618.
			int hashCode = 1;
			hashCode = 31 * hashCode + ((this.id == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.id));
			// A boolean contributes 1231 when true and 1237 when false, which are the values
			// Java's Boolean.hashCode uses.
			hashCode = 31 * hashCode + ((!this.loggedOn) ? 1237 : 1231);
			hashCode = 31 * hashCode + ((this.logonId == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.logonId));
			hashCode = 31 * hashCode + ((this.name == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.name));
			// A List hash depends on the hash codes of its elements in order, so the same phone
			// numbers in a different order give a different result.
			return 31 * hashCode + ((this.phoneNumbers != null) ? this.phoneNumbers.hashCode() : 0);
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			42,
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
			104,
			104,
			130,
			115,
			130
		})]
		public override bool equals(object obj)
		{
			// When both references point to the same object, the method returns true without
			// comparing any fields.
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// The comparison requires the exact same runtime type, so an instance of a subclass
			// never equals a GroupSetting.
			if (base.GetType() != obj.GetType())
			{
				return false;
			}
			GroupSetting groupSetting = (GroupSetting)obj;
			// Two null ids count as equal. A null id on only one side makes the objects unequal.
			if (this.id == null)
			{
				if (groupSetting.id != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.id, groupSetting.id))
			{
				return false;
			}
			if (this.loggedOn != groupSetting.loggedOn)
			{
				return false;
			}
			if (this.logonId == null)
			{
				if (groupSetting.logonId != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.logonId, groupSetting.logonId))
			{
				return false;
			}
			if (this.name == null)
			{
				if (groupSetting.name != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.name, groupSetting.name))
			{
				return false;
			}
			// List.equals compares elements pairwise in order, which relies on each PhoneNumber's
			// equals.
			if (this.phoneNumbers == null)
			{
				if (groupSetting.phoneNumbers != null)
				{
					return false;
				}
			}
			else if (!this.phoneNumbers.equals(groupSetting.phoneNumbers))
			{
				return false;
			}
			return true;
		}

		public virtual bool isLoggedOn()
		{
			return this.loggedOn;
		}

		public virtual void setLoggedOn(bool loggedOn)
		{
			this.loggedOn = loggedOn;
		}

		public virtual string getLogonId()
		{
			return this.logonId;
		}

		public virtual void setLogonId(string logonId)
		{
			this.logonId = logonId;
		}

		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// The IKVM Java serialization helper writes every field into the SerializationInfo.
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected GroupSetting(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
