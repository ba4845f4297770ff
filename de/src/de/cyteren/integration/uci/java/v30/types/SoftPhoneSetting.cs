/*
 * A serializable value object describing a soft phone: an id, a codec list string and a NAT type,
 * each marked for RPC transfer from minVersion 30. Three public constructors chain: the empty one
 * passes an empty id to the one-argument form, which adds the codec default and the static default
 * NAT type before the full constructor stores all three. defaultNatType is set once in the static
 * constructor and exposed read-only through DEFAULT_NATTYPE. equals and hashCode cover all three
 * fields, and ISerializable support delegates to ikvm's helpers.
 */
using System;
using values = de.cyteren.integration.uci.java.v30.values;
namespace de.cyteren.integration.uci.java.v30.types
{

	[Serializable]
	[de.cyteren.com.rpc.annotation.RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class SoftPhoneSetting : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		
		private const long serialVersionUID = 1L;
		
		// The one-argument constructor passes the same text as a literal rather than this
		// constant, so both must be changed together.
		public const string DEFAULT_CODECS = "alaw, ulaw";
		
		// Internal and not readonly, so code in the same assembly can reassign it, which changes
		// what later defaulting constructors and DEFAULT_NATTYPE return.
		internal static de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType defaultNatType;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private global::System.String softPhoneId;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private global::System.String codecs;
		
		[de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType natType;

		// Stores the arguments as given with no validation; a null codecs or natType is kept and
		// handled later by the null checks in hashCode and equals.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 179, 104, 103, 103, 103 })]
		public SoftPhoneSetting(global::System.String softPhoneId, global::System.String codecs, de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType natType)
			: 
			base()
		{
			this.softPhoneId = softPhoneId;
			this.codecs = codecs;
			this.natType = natType;
		}
		
		// Fills in the default codecs and defaultNatType. The static constructor has already run
		// by then, so natType is DEFAULT, not null.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 186, 115 })]
		public SoftPhoneSetting(global::System.String softPhoneId)
			: 
			this(softPhoneId, "alaw, ulaw", defaultNatType)
		{
		}
		
		// Chains to the one-argument constructor with an empty id, so the result has codecs "alaw,
		// ulaw" and the default NAT type.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 190, 109 })]
		public SoftPhoneSetting()
			: 
			this("")
		{
		}
		
		public virtual global::System.String getSoftPhoneId()
		{
			return softPhoneId;
		}
		
		public virtual void setSoftPhoneId(global::System.String softPhoneId)
		{
			this.softPhoneId = softPhoneId;
		}
		
		public virtual global::System.String getCodecs()
		{
			return codecs;
		}
		
		public virtual void setCodecs(global::System.String codecs)
		{
			this.codecs = codecs;
		}
		
		public virtual de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType getNatType()
		{
			return natType;
		}
		
		public virtual void setNatType(de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType natType)
		{
			this.natType = natType;
		}
		
		// 31-multiplier hash over codecs, natType and softPhoneId, starting at 1, with nulls
		// contributing 0. Example: an all-null instance steps 31, 961, 29791.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 51, 99, 98, 124, 124, 124 })]
		public override int hashCode()
		{
			int result = 1;
			result = 31 * result + (codecs != null ? global::java.lang.String.instancehelper_hashCode(codecs) : 0);
			result = 31 * result + (natType != null ? natType.hashCode() : 0);
			result = 31 * result + (softPhoneId != null ? global::java.lang.String.instancehelper_hashCode(softPhoneId) : 0);
			return result;
		}
		
		// Requires the exact same runtime type; codecs and softPhoneId compare by content with
		// null matching only null, natType by reference.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 64, 100, 130, 99, 130, 110, 130, 103, 104, 104,
			130, 115, 130, 110, 130, 104, 104, 130, 115, 130 })]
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
			SoftPhoneSetting other = (SoftPhoneSetting)obj;
			if (codecs == null)
			{
				if (other.codecs != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(codecs, (object)other.codecs))
			{
				return false;
			}
			if ((object)natType != (object)other.natType)
			{
				return false;
			}
			if (softPhoneId == null)
			{
				if (other.softPhoneId != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(softPhoneId, (object)other.softPhoneId))
			{
				return false;
			}
			return true;
		}
		
		// natType is appended through its own toString, or as null.
		[global::IKVM.Attributes.LineNumberTable(149)]
		public override global::System.String toString()
		{
			return new global::java.lang.StringBuilder()
				.append("SoftPhoneSetting [softPhoneId=").append(softPhoneId)
				.append(", codecs=").append(codecs)
				.append(", natType=").append((object)natType)
				.append("]")
				.toString();
		}
		
		// Runs before any constructor, so the defaulting constructors always see DEFAULT here.
		[global::IKVM.Attributes.LineNumberTable(25)]
		static SoftPhoneSetting()
		{
			defaultNatType = values.SoftPhoneNatType.DEFAULT;
		}
		
		// writeObject here and readObject in the protected constructor below move field values
		// through ikvm's helper; that constructor does not run the public ones, so no defaults are
		// filled in when deserializing.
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
		protected SoftPhoneSetting(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: 
			base()
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
		
		/// <summary>
		/// Property getter for .field <code>public static final de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType DEFAULT_NATTYPE</code>.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		public static values.SoftPhoneNatType DEFAULT_NATTYPE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				// Returns the current field value, so it reflects any later reassignment of
				// defaultNatType.
				return defaultNatType;
			}
		}
	}
}
