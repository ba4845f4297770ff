/*
 * Defines a Java-style enumeration of three call states, AVAILABLE, ACTIVE and INACTIVE, with
 * ordinals 0, 1 and 2 and no data beyond name and ordinal. The static constructor builds the three
 * constants and then the enumValues array from them. values() returns a copy, valueOf resolves
 * names through java.lang.Enum, and the properties and nested __Enum mirror the constants for .NET
 * code. The constant names match CcbsAccountState, but the two are separate types, so a constant
 * of one never equals a constant of the other.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CcbsCallState;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	public sealed class CcbsCallState : global::java.lang.Enum
	{
		/// <summary>
		/// Ordinal 0; like _ACTIVE and _INACTIVE, it is null until the static constructor has run.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallState _AVAILABLE;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallState _ACTIVE;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallState _INACTIVE;
		/// <summary>
		/// Three-element array kept private; values() clones it rather than returning it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.CcbsCallState[] enumValues;
		
		/// <summary>
		/// Empty body; invoking it triggers the static constructor if that has not already run.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void __clinit() {}
		
		/// <summary>
		/// Private, so only the three static instances exist. It hands the name and ordinal to
		/// java.lang.Enum and stores nothing else.
		/// </summary>
		[global::IKVM.Attributes.Signature("()V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] {global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic})]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private CcbsCallState(string a, int b) : base(a, b)
		{
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private static global::de.cyteren.integration.uci.java.v30.values.CcbsCallState[] createValues()
		{
			// Position in this array is the ordinal: AVAILABLE at 0, ACTIVE at 1 and INACTIVE at
			// 2.
			return new global::de.cyteren.integration.uci.java.v30.values.CcbsCallState[]{global::de.cyteren.integration.uci.java.v30.values.CcbsCallState._AVAILABLE, global::de.cyteren.integration.uci.java.v30.values.CcbsCallState._ACTIVE, global::de.cyteren.integration.uci.java.v30.values.CcbsCallState._INACTIVE};
		}
		
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallState[] values()
		{
			// Cloning keeps enumValues intact: a caller who clears its copy still gets a full
			// three-element array on the next call.
			return (global::de.cyteren.integration.uci.java.v30.values.CcbsCallState[])global::de.cyteren.integration.uci.java.v30.values.CcbsCallState.enumValues.Clone();
		}
		
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] {global::IKVM.Attributes.Modifiers.Mandated})]
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallState valueOf(string a)
		{
			// Case-sensitive lookup by exact name through java.lang.Enum.valueOf: "INACTIVE"
			// returns INACTIVE, "Inactive" throws IllegalArgumentException, and null throws
			// NullPointerException.
			return (global::de.cyteren.integration.uci.java.v30.values.CcbsCallState)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CcbsCallState>.Value, a);
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 161, 240, 69, 240, 69, 240, 50 })]
		static CcbsCallState()
		{
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallState._AVAILABLE = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallState("AVAILABLE", 0);
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallState._ACTIVE = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallState("ACTIVE", 1);
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallState._INACTIVE = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallState("INACTIVE", 2);
			// Placed after the three assignments because createValues reads those fields; run
			// earlier, it would capture nulls.
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallState.enumValues = global::de.cyteren.integration.uci.java.v30.values.CcbsCallState.createValues();
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallState AVAILABLE
		{
			// Hidden from Java; returns the instance held in _AVAILABLE, and the ACTIVE and
			// INACTIVE getters do the same for their fields.
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallState._AVAILABLE;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallState ACTIVE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallState._ACTIVE;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallState INACTIVE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallState._INACTIVE;
			}
		}
		
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			/// <summary>
			/// Values equal the constructor ordinals, so (int)__Enum.INACTIVE and
			/// INACTIVE.ordinal() are both 2; update the two together.
			/// </summary>
			AVAILABLE = 0,
			ACTIVE = 1,
			INACTIVE = 2,
		}
	}
}
