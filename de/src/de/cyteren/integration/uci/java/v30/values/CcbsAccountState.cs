/*
 * Defines a Java-style enumeration of three states, AVAILABLE, ACTIVE and INACTIVE, that carry
 * only a name and an ordinal and no extra data. The static constructor creates the constants with
 * ordinals 0, 1 and 2 and then snapshots them into enumValues, which values() hands out as a copy.
 * valueOf resolves a name through java.lang.Enum. The read-only properties and the nested __Enum
 * expose the same constants and ordinals to .NET code.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CcbsAccountState;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	public sealed class CcbsAccountState : global::java.lang.Enum
	{
		/// <summary>
		/// Constant with ordinal 0. Like the other two constant fields, it stays null until the
		/// static constructor runs.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsAccountState _AVAILABLE;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsAccountState _ACTIVE;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsAccountState _INACTIVE;
		/// <summary>
		/// Ordinal-ordered array of the three constants, built once in the static constructor;
		/// callers only ever see clones of it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState[] enumValues;
		
		/// <summary>
		/// Empty body; a call is enough to make the runtime run the static constructor first, so it
		/// serves only to force initialization.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void __clinit() {}
		
		/// <summary>
		/// Private, so the three constants made in the static constructor are the only instances.
		/// The name and ordinal go to java.lang.Enum for name(), ordinal(), equality and ordering.
		/// </summary>
		[global::IKVM.Attributes.Signature("()V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] {global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic})]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private CcbsAccountState(string a, int b) : base(a, b)
		{
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState[] createValues()
		{
			// Array position equals the ordinal: index 0 holds AVAILABLE, 1 holds ACTIVE and 2
			// holds INACTIVE.
			return new global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState[]{global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState._AVAILABLE, global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState._ACTIVE, global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState._INACTIVE};
		}
		
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState[] values()
		{
			// Returns a fresh shallow copy on each call. If a caller writes into the result, for
			// example by setting slot 0 to null, later values() results are unchanged.
			return (global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState[])global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState.enumValues.Clone();
		}
		
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] {global::IKVM.Attributes.Modifiers.Mandated})]
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState valueOf(string a)
		{
			// Lookup uses the exact, case-sensitive name, following java.lang.Enum.valueOf:
			// "ACTIVE" yields the ACTIVE constant, while "active" throws IllegalArgumentException.
			return (global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState>.Value, a);
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 161, 240, 69, 240, 69, 240, 50 })]
		static CcbsAccountState()
		{
			global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState._AVAILABLE = new global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState("AVAILABLE", 0);
			global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState._ACTIVE = new global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState("ACTIVE", 1);
			global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState._INACTIVE = new global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState("INACTIVE", 2);
			// Runs last so the array holds the three constructed instances rather than nulls.
			global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState.enumValues = global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState.createValues();
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState AVAILABLE
		{
			// The getter is marked hidden from Java, so this property is for .NET callers; it
			// returns the same instance as the _AVAILABLE field.
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState._AVAILABLE;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState ACTIVE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState._ACTIVE;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState INACTIVE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState._INACTIVE;
			}
		}
		
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			/// <summary>
			/// Each value equals the ordinal passed to the constructor, so (int)__Enum.ACTIVE and
			/// ACTIVE.ordinal() are both 1. Keep both in step when adding a state.
			/// </summary>
			AVAILABLE = 0,
			ACTIVE = 1,
			INACTIVE = 2,
		}
	}
}
