/*
 * Defines a Java-style enumeration of seven update kinds with no per-constant data: UNKNOWN at
 * ordinal 0, then created, modified and cleared events for comment and for calledBack. The static
 * constructor builds each constant with its upper-case name and ordinal, then snapshots them into
 * a private array. values() returns copies of that array, and valueOf resolves names through
 * java.lang.Enum.valueOf. Static properties expose the instances to .NET code, and the nested
 * __Enum repeats the names so its integers equal the ordinals.
 */
using System;
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Extends java.lang.Enum via the IKVM runtime; the sealed class and private constructor fix
	/// the instances at the seven built in the static constructor.
	/// </summary>
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CdrUpdateType;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[Serializable]
	public sealed class CdrUpdateType : global::java.lang.Enum
	{
		/// <summary>
		/// Backing fields, each assigned once in the static constructor and read by the upper-case
		/// properties. UNKNOWN has ordinal 0, so it sorts first under Enum's ordinal-based
		/// compareTo.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType unknownValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType commentCreatedValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType commentModifiedValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType commentClearedValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType calledBackCreatedValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType calledBackModifiedValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType calledBackClearedValue;

		/// <summary>
		/// Constants in ordinal order; this array is never handed out directly, because values()
		/// clones it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType[] allValues;

		/// <summary>
		/// Takes only the name and ordinal for java.lang.Enum, both marked synthetic, so these
		/// constants carry no value class or other payload.
		/// </summary>
		[global::IKVM.Attributes.Signature("()V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[]{
			global::IKVM.Attributes.Modifiers.Synthetic,
			global::IKVM.Attributes.Modifiers.Synthetic})]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private CdrUpdateType(string name, int ordinal)
			: base(name, ordinal)
		{
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Must run after all seven fields are set, since it reads them at call time. Index i holds
		/// ordinal i; for example, index 3 is commentClearedValue.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType[] createValues()
		{
			return new global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType[]{
				unknownValue,
				commentCreatedValue,
				commentModifiedValue,
				commentClearedValue,
				calledBackCreatedValue,
				calledBackModifiedValue,
				calledBackClearedValue};
		}

		/// <summary>
		/// Returns a fresh seven-element copy on each call; changing it leaves the shared array and
		/// later results untouched.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType[])allValues.Clone();
		}

		/// <summary>
		/// Matches the upper-case names given to the constructor: "COMMENT_CLEARED" returns
		/// commentClearedValue, while "commentCleared" throws IllegalArgumentException, as does any
		/// unknown name, and a null name throws NullPointerException, as java.lang.Enum.valueOf
		/// does.
		/// </summary>
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[]{
			global::IKVM.Attributes.Modifiers.Mandated})]
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType valueOf(string name)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType>.Value, name);
		}

		/// <summary>
		/// Runs once, before any static member is used: it builds the constants in ordinal order,
		/// then fills allValues, which values() relies on.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[]{
			159, 161, 240, 69, 240, 69, 240, 69, 240, 69, 
			240, 69, 240, 69, 240, 30})]
		static CdrUpdateType()
		{
			// Placed first with ordinal 0, so it is values()[0] and (int)__Enum.UNKNOWN is 0.
			unknownValue = new global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType("UNKNOWN", 0);
			commentCreatedValue = new global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType("COMMENT_CREATED", 1);
			commentModifiedValue = new global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType("COMMENT_MODIFIED", 2);
			commentClearedValue = new global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType("COMMENT_CLEARED", 3);
			// The calledBack events repeat the comment events' created, modified, cleared order
			// three ordinals later: COMMENT_MODIFIED is 2 and CALLED_BACK_MODIFIED is 5.
			calledBackCreatedValue = new global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType("CALLED_BACK_CREATED", 4);
			calledBackModifiedValue = new global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType("CALLED_BACK_MODIFIED", 5);
			calledBackClearedValue = new global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType("CALLED_BACK_CLEARED", 6);
			// Last step; any constant assigned after this line would be missing from values().
			allValues = createValues();
		}

		/// <summary>
		/// Each property returns its backing field, so repeated reads give the same instance and
		/// reference comparison works. Reading one triggers the static constructor first, so it
		/// never returns null. HideFromJava hides these getters from the Java view, where the
		/// fields themselves are the constants.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType UNKNOWN
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return unknownValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType COMMENT_CREATED
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return commentCreatedValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType COMMENT_MODIFIED
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return commentModifiedValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType COMMENT_CLEARED
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return commentClearedValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType CALLED_BACK_CREATED
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return calledBackCreatedValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType CALLED_BACK_MODIFIED
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return calledBackModifiedValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrUpdateType CALLED_BACK_CLEARED
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return calledBackClearedValue; }
		}
	
		/// <summary>
		/// A .NET enum in the same order as the constants, so (int)__Enum.CALLED_BACK_CLEARED is 6,
		/// equal to that constant's ordinal(). Adding or reordering constants needs the same change
		/// here.
		/// </summary>
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			UNKNOWN,
			COMMENT_CREATED,
			COMMENT_MODIFIED,
			COMMENT_CLEARED,
			CALLED_BACK_CREATED,
			CALLED_BACK_MODIFIED,
			CALLED_BACK_CLEARED
		}
	}
}
