/*
 * Holds a line's dialling configuration as a plain value object that the RPC layer reads through
 * the RpcValue attributes on each field. It keeps five strings (country code, area code, deposit,
 * external prefix, country), two lists of InternalNumberBlock and one list of service-number
 * strings. Getters and setters store and return exactly what they are given, with no validation,
 * copying or defaulting. .NET serialization passes in both directions through IKVM's Java
 * serialization helper. The class defines no equals or hashCode of its own, and toString renders
 * every field for logging.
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
	public class GlobalLineConfiguration : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// This is the Java serialization stream version, and changing it makes streams written
		/// with the old value fail to deserialize into this class.
		/// </summary>
		private const long serialVersionUID = 1L;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string countryCode;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string areaCode;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string deposit;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string externalPrefix;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string country;

		/// <summary>
		/// The field is typed only as a raw java.util.List. The Signature attribute records
		/// InternalNumberBlock as the element type for Java generics, but .NET code can still
		/// insert elements of any type.
		/// </summary>
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/InternalNumberBlock;>;")]
		private global::java.util.List localInternalNumberBlocks;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/InternalNumberBlock;>;")]
		private global::java.util.List federationInternalNumberBlocks;

		/// <summary>
		/// The Signature attribute records String as the element type of this raw list.
		/// </summary>
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		[global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
		private global::java.util.List serviceNumbers;

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			158,
			232,
			70,
			231,
			70,
			231,
			70
		})]
		public GlobalLineConfiguration()
		{
			// These assignments repeat the default values, so a new instance has every field null,
			// including all three lists. Getters return null until a setter runs.
			this.countryCode = null;
			this.areaCode = null;
			this.deposit = null;
		}

		[global::IKVM.Attributes.LineNumberTable(70)]
		public override string toString()
		{
			// Null fields appear as the text "null" through StringBuilder.append, and each list is
			// rendered by its own toString, which in turn calls InternalNumberBlock.toString on
			// its elements.
			return new global::java.lang.StringBuilder().append("GlobalLineConfiguration [countryCode=").append(this.countryCode).append(", areaCode=").append(this.areaCode).append(", deposit=").append(this.deposit).append(", externalPrefix=").append(this.externalPrefix).append(", country=").append(this.country).append(", localInternalNumberBlocks=").append(this.localInternalNumberBlocks).append(", federationInternalNumberBlocks=").append(this.federationInternalNumberBlocks).append(", serviceNumbers=").append(this.serviceNumbers).append("]").toString();
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual global::java.util.List getServiceNumbers()
		{
			// The stored list itself is returned, so changes a caller makes to it also change this
			// configuration. The same holds for the other list getters.
			return this.serviceNumbers;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setServiceNumbers(global::java.util.List serviceNumbers)
		{
			// The caller's list reference is kept as given, not copied, so the caller and this
			// object share later changes to it.
			this.serviceNumbers = serviceNumbers;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/InternalNumberBlock;>;")]
		public virtual global::java.util.List getLocalInternalNumberBlocks()
		{
			return this.localInternalNumberBlocks;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/InternalNumberBlock;>;)V")]
		public virtual void setLocalInternalNumberBlocks(global::java.util.List localInternalNumberBlocks)
		{
			this.localInternalNumberBlocks = localInternalNumberBlocks;
		}

		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/InternalNumberBlock;>;")]
		public virtual global::java.util.List getFederationInternalNumberBlocks()
		{
			return this.federationInternalNumberBlocks;
		}

		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/InternalNumberBlock;>;)V")]
		public virtual void setFederationInternalNumberBlocks(global::java.util.List federationInternalNumberBlocks)
		{
			this.federationInternalNumberBlocks = federationInternalNumberBlocks;
		}

		public virtual string getCountryCode()
		{
			return this.countryCode;
		}

		public virtual void setCountryCode(string countryCode)
		{
			this.countryCode = countryCode;
		}

		public virtual string getAreaCode()
		{
			return this.areaCode;
		}

		public virtual void setAreaCode(string areaCode)
		{
			this.areaCode = areaCode;
		}

		public virtual string getDeposit()
		{
			return this.deposit;
		}

		public virtual void setDeposit(string deposit)
		{
			this.deposit = deposit;
		}

		public virtual string getExternalPrefix()
		{
			return this.externalPrefix;
		}

		public virtual void setExternalPrefix(string externalPrefix)
		{
			this.externalPrefix = externalPrefix;
		}

		public virtual string getCountry()
		{
			return this.country;
		}

		public virtual void setCountry(string country)
		{
			this.country = country;
		}

		/// <summary>
		/// The Java serialization helper writes the object's state into the .NET SerializationInfo.
		/// The method is protected and virtual so that subclasses can override it.
		/// </summary>
		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		/// <summary>
		/// The explicit interface implementation forwards to the virtual method, so any subclass
		/// override also handles ISerializable calls.
		/// </summary>
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// .NET deserialization uses this constructor instead of the public one, so field values
		/// come only from readObject.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected GlobalLineConfiguration(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
