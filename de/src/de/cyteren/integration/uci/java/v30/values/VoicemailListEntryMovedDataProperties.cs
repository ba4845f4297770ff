/*
 * Defines two named keys for the data of a moved voicemail list entry as a Java-style enum on
 * IKVM's java.lang.Enum base. Each key is paired with the Java class associated with its value.
 * The static constructor creates both constants and snapshots them into a private array. values()
 * returns copies, valueOf() finds a constant by exact name, getType() returns the paired class,
 * and the nested __Enum repeats the names with the same ordinals.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.values
{

	/// <summary>
	/// Sealed with a private constructor, so oldVoicemailId and voicemailListEntry are the only
	/// instances this code creates.
	/// </summary>
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/VoicemailListEntryMovedDataProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::System.Serializable]
	public sealed class VoicemailListEntryMovedDataProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Internal fields hold the two constants, with ordinals 0 and 1. Each is assigned once in
		/// the static constructor and returned by the same-named property.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties oldVoicemailIdConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties voicemailListEntryConstant;

		/// <summary>
		/// Class paired with the constant and returned unchanged by getType: java.lang.String for
		/// oldVoicemailId and java.util.Map for voicemailListEntry.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;

		/// <summary>
		/// Private array of both constants in ordinal order, built last in the static constructor
		/// and only handed out as clones.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties[] valuesArray;

		/// <summary>
		/// Empty body; calling it forces the explicit static constructor to have run.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void ensureInitialized()
		{
		}

		/// <summary>
		/// Only the static constructor calls this. Name and ordinal go to java.lang.Enum, and type
		/// is kept for getType.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic, (global::IKVM.Attributes.Modifiers)0 })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 173, 106, 103 })]
		private VoicemailListEntryMovedDataProperties(string name, int ordinal, global::java.lang.Class type)
			: base(name, ordinal)
		{
			this.type = type;
		}

		/// <summary>
		/// Array order matches the ordinals and sets the order values() reports.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties[] createValues()
		{
			return new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties[] { oldVoicemailIdConstant, voicemailListEntryConstant };
		}

		/// <summary>
		/// Each call returns a new two-element array holding the same objects, so edits to it stay
		/// local.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties[])valuesArray.Clone();
		}

		/// <summary>
		/// Exact, case-sensitive lookup through java.lang.Enum.valueOf. valueOf("oldVoicemailId")
		/// succeeds, valueOf("OldVoicemailId") throws IllegalArgumentException, and null throws
		/// NullPointerException.
		/// </summary>
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { (global::IKVM.Attributes.Modifiers)(-32768) })]
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties valueOf(string @string)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties)global::java.lang.Enum.valueOf((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties>.Value, @string);
		}

		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return this.type;
		}

		/// <summary>
		/// Both constants are assigned before createValues runs, so valuesArray holds no null.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 162, 245, 70, 245, 53 })]
		static VoicemailListEntryMovedDataProperties()
		{
			oldVoicemailIdConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties("oldVoicemailId", 0, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// Paired with the raw java.util.Map class, so getType says nothing about the map's key
			// or value types.
			voicemailListEntryConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties("voicemailListEntry", 1, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.util.Map>.Value);
			valuesArray = createValues();
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties oldVoicemailId
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return oldVoicemailIdConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryMovedDataProperties voicemailListEntry
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return voicemailListEntryConstant;
			}
		}

		/// <summary>
		/// Integer values mirror the ordinals, oldVoicemailId = 0 and voicemailListEntry = 1, and
		/// have to change together with the static constructor.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum : int
		{
			oldVoicemailId = 0,
			voicemailListEntry = 1,
		}
	}
}
