/*
 * Identifies a mailbox by its id and name as an RPC value object. equals and hashCode follow
 * Java's null-tolerant value pattern over both fields, and toString prints both. Accessors only
 * store and return values, and .NET serialization passes through IKVM's Java serialization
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
	public class Mailbox : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		private const long serialVersionUID = 1L;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string id;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string name;

		[global::IKVM.Attributes.LineNumberTable(22)]
		public Mailbox()
		{
		}

		[global::IKVM.Attributes.LineNumberTable(35)]
		public override string toString()
		{
			// Null fields print as "null".
			return new global::java.lang.StringBuilder().append("Mailbox [id=").append(this.id).append(", name=").append(this.name).append("]").toString();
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

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			6,
			99,
			98,
			124,
			124
		})]
		public override int hashCode()
		{
			// Java's 31-multiplier scheme is used, in which a null contributes 0. With id and name
			// both null, the value goes 1 → 31 → 961.
			int hashCode = 1;
			hashCode = 31 * hashCode + ((this.id == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.id));
			return 31 * hashCode + ((this.name == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.name));
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			15,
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
			// The method checks identity first, then null, then the exact runtime type, and only
			// after that compares the fields.
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// A subclass instance never equals a Mailbox, even when its fields match.
			if (base.GetType() != obj.GetType())
			{
				return false;
			}
			Mailbox mailbox = (Mailbox)obj;
			// Two null ids count as equal. A null id on only one side makes the objects unequal.
			if (this.id == null)
			{
				if (mailbox.id != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.id, mailbox.id))
			{
				return false;
			}
			if (this.name == null)
			{
				if (mailbox.name != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.name, mailbox.name))
			{
				return false;
			}
			return true;
		}

		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// The IKVM Java serialization helper writes id and name into the SerializationInfo.
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected Mailbox(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
