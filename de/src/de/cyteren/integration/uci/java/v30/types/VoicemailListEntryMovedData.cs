/*
 * Pairs a string oldVoicemailId with a VoicemailListEntry as a value object. Its equals, hashCode
 * and toString cover exactly these two fields. The nested entry is compared, hashed and printed
 * through its own methods, so two instances are equal when the ids match and the entries match
 * field by field. Serialization is passed on to the Java-style readObject and writeObject
 * routines.
 */
using System;
using global::System.Runtime.Serialization;
using global::de.cyteren.com.rpc.annotation;
using global::java.io;

namespace de.cyteren.integration.uci.java.v30.types
{
	[global::System.Serializable]
	[global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class VoicemailListEntryMovedData : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		
		// Requires the exact same runtime type, unlike VoicemailListEntry.equals, so a subclass
		// instance never equals a base instance. A null argument returns false before GetType is
		// called on it.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 3, 102, 147, 135, 127, 6, 98 })]
		public override bool equals(object o)
		{
			if ((object)this == o)
			{
				return true;
			}
			if (o == null || (object)GetType() != (object)((object)o).GetType())
			{
				return false;
			}
			de.cyteren.integration.uci.java.v30.types.VoicemailListEntryMovedData voicemailListEntryMovedData = (de.cyteren.integration.uci.java.v30.types.VoicemailListEntryMovedData)o;
			if ((oldVoicemailId != null) ? !global::java.lang.String.instancehelper_equals(oldVoicemailId, (object)voicemailListEntryMovedData.oldVoicemailId) : (voicemailListEntryMovedData.oldVoicemailId != null))
			{
				return false;
			}
			// Delegates to the entry's own equals, which compares all thirteen of its fields. Two
			// null entries count as equal.
			if (voicemailListEntry != null)
			{
				return voicemailListEntry.equals((object)voicemailListEntryMovedData.voicemailListEntry);
			}
			return voicemailListEntryMovedData.voicemailListEntry == null;
		}

		// Two-field fold: the hash of oldVoicemailId times 31, plus the entry's hash, with null
		// counting as 0. For example, a null id and a null entry give 0, and id "a" with a null
		// entry gives 97 * 31 = 3007.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 16, 119, 124 })]
		public override int hashCode()
		{
			int num = (oldVoicemailId != null) ? global::java.lang.String.instancehelper_hashCode(oldVoicemailId) : 0;
			return 31 * num + ((voicemailListEntry != null) ? voicemailListEntry.hashCode() : 0);
		}

		// Both fields start null, so a fresh instance equals any other fresh instance.
		[global::IKVM.Attributes.LineNumberTable((ushort)18)]
		public VoicemailListEntryMovedData()
		{
		}

		public virtual string getOldVoicemailId()
		{
			return oldVoicemailId;
		}

		public virtual void setOldVoicemailId(string oldVoicemailId)
		{
			this.oldVoicemailId = oldVoicemailId;
		}

		public virtual de.cyteren.integration.uci.java.v30.types.VoicemailListEntry getVoicemailListEntry()
		{
			return voicemailListEntry;
		}

		public virtual void setVoicemailListEntry(de.cyteren.integration.uci.java.v30.types.VoicemailListEntry voicemailListEntry)
		{
			this.voicemailListEntry = voicemailListEntry;
		}

		// Produces VoicemailListEntryMovedData{oldVoicemailId='...', voicemailListEntry=...}, with
		// the nested entry rendered by its own toString and a null entry printed as null.
		[global::IKVM.Attributes.LineNumberTable(45)]
		public override string toString()
		{
			return new global::java.lang.StringBuilder().append("VoicemailListEntryMovedData{oldVoicemailId='").append(oldVoicemailId).append('\'').append(", voicemailListEntry=")
				.append((object)voicemailListEntry)
				.append('}')
				.toString();
		}

		[global::IKVM.Attributes.HideFromJava]
		public static implicit operator global::java.io.Serializable(de.cyteren.integration.uci.java.v30.types.VoicemailListEntryMovedData value)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = value;
			return result;
		}

		[global::IKVM.Attributes.HideFromJava]
		protected VoicemailListEntryMovedData(SerializationInfo info, StreamingContext context)
		{
			// Fields are restored through the Java-style readObject routine rather than from
			// SerializationInfo entries read here.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}

		private const long serialVersionUID = 4524854866546645L;
		
		// Both fields carry an RpcValue minVersion of 30.
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private string oldVoicemailId;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
		private de.cyteren.integration.uci.java.v30.types.VoicemailListEntry voicemailListEntry;
	}
}
