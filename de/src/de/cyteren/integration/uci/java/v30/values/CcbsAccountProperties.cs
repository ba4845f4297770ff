/*
 * Defines a Java-style enumeration with one constant, ccbsAccountState, which pairs a property
 * name with the java.lang.Class of its value, here String. The static constructor creates the
 * constant first and then builds the cached array that values() copies. valueOf looks names up
 * through java.lang.Enum, and getType reads the Class stored by the private constructor. The
 * ccbsAccountState property and the nested __Enum give .NET callers a typed handle and an integer
 * with the same ordinal, 0.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CcbsAccountProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	public sealed class CcbsAccountProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Holds the single constant. It is assigned only by the static constructor, so it is null
		/// until type initialization has run.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsAccountProperties _ccbsAccountState;
		
		/// <summary>
		/// The value type tied to each constant, set once in the constructor and returned by
		/// getType; for ccbsAccountState it is the String class.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;
		/// <summary>
		/// Master list of constants in ordinal order. It is never handed out directly, only as a
		/// copy from values().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties[] enumValues;
		
		/// <summary>
		/// Empty body; calling it forces the static constructor to run, because any static member
		/// access on this class triggers type initialization first.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void __clinit() {}
		
		/// <summary>
		/// Private, so the constant made in the static constructor is the only instance. Name and
		/// ordinal go to java.lang.Enum for name(), ordinal(), toString and comparison, and c
		/// becomes the Class that getType returns.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] {global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.None})]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 165, 106, 103 })]
		private CcbsAccountProperties(string a, int b, global::java.lang.Class c) : base(a, b)
		{
			this.type = c;
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(17)]
		private static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties[] createValues()
		{
			return new global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties[]{global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties._ccbsAccountState};
		}
		
		[global::IKVM.Attributes.LineNumberTable(17)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties[] values()
		{
			// Clone gives each caller its own shallow array, so reordering or overwriting its
			// slots cannot change enumValues; the element is still the shared constant instance.
			return (global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties[])global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties.enumValues.Clone();
		}
		
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] {global::IKVM.Attributes.Modifiers.Mandated})]
		[global::IKVM.Attributes.LineNumberTable(17)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties valueOf(string a)
		{
			// Matches the exact constant name through java.lang.Enum.valueOf: "ccbsAccountState"
			// returns the constant, any other name throws IllegalArgumentException, and null
			// throws NullPointerException.
			return (global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties>.Value, a);
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			// For the only constant, ccbsAccountState, this returns the String class.
			return this.type;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 161, 21 })]
		static CcbsAccountProperties()
		{
			global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties._ccbsAccountState = new global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties("ccbsAccountState", 0, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// Must follow the constant's creation, because createValues reads the static field;
			// running it earlier would store null in the array.
			global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties.enumValues = global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties.createValues();
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties ccbsAccountState
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsAccountProperties._ccbsAccountState;
			}
		}
		
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			/// <summary>
			/// Mirrors the ordinal passed in the static constructor, so a change to one needs the
			/// same change to the other.
			/// </summary>
			ccbsAccountState = 0,
		}
	}
}
