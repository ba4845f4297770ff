/*
 * Defines three search-related keys, each paired with the class expected for its value: searchId
 * with java.util.UUID, resultList with a raw java.util.List, and searchTerm with String. The
 * static constructor builds the constants in ordinal order and then stores them in allValues.
 * values() returns copies of that array, valueOf looks a constant up by exact name, and getType
 * returns the paired class.
 */
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Every instance is one of the three constants created in the static constructor.
	/// </summary>
	[IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FunctionKeySearchProperties;>;")]
	[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Enum | Modifiers.Super)]
	[System.Serializable]
	public sealed class FunctionKeySearchProperties : global::java.lang.Enum
	{
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeySearchProperties __searchId;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeySearchProperties __resultList;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeySearchProperties __searchTerm;
		
		/// <summary>
		/// Holds the value class for this key. It is assigned only in the constructor.
		/// </summary>
		[IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class _type;
		
		/// <summary>
		/// Holds the constants in ordinal order. It is built once, after all three constants exist.
		/// </summary>
		[IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static FunctionKeySearchProperties[] allValues;
		
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void clinit()
		{
		}
		
		[IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[IKVM.Attributes.MethodParameters(new Modifiers[]{ Modifiers.Synthetic, Modifiers.Synthetic, 0})]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 172, 106, 103})]
		private FunctionKeySearchProperties(string enumName, int enumOrdinal, global::java.lang.Class type) : base(enumName, enumOrdinal)
		{
			this._type = type;
			global::System.GC.KeepAlive(this);
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
		[IKVM.Attributes.LineNumberTable(18)]
		private static FunctionKeySearchProperties[] createValues()
		{
			// The order here, searchId, resultList, searchTerm, matches ordinals 0, 1 and 2.
			return new FunctionKeySearchProperties[]{ __searchId, __resultList, __searchTerm};
		}
		
		[IKVM.Attributes.LineNumberTable(18)]
		public static FunctionKeySearchProperties[] values()
		{
			// Returns a clone, so changing the returned array leaves allValues unchanged.
			return (FunctionKeySearchProperties[])FunctionKeySearchProperties.allValues.Clone();
		}
		
		[IKVM.Attributes.MethodParameters(new Modifiers[]{ Modifiers.Mandated})]
		[IKVM.Attributes.LineNumberTable(18)]
		public static FunctionKeySearchProperties valueOf(string name)
		{
			// Accepts only an exact constant name such as "searchTerm". java.lang.Enum.valueOf
			// throws IllegalArgumentException for any other name.
			return (FunctionKeySearchProperties)global::java.lang.Enum.valueOf(IKVM.Runtime.ClassLiteral<FunctionKeySearchProperties>.Value, name);
		}
		
		[IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return _type;
		}

		/// <summary>
		/// The constants must be assigned before createValues runs, or allValues would contain
		/// nulls.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 162, 181, 181, 245, 56})]
		static FunctionKeySearchProperties()
		{
			__searchId = new FunctionKeySearchProperties("searchId", 0, IKVM.Runtime.ClassLiteral<global::java.util.UUID>.Value);
			// resultList is paired with a raw List, so no element type is recorded.
			__resultList = new FunctionKeySearchProperties("resultList", 1, IKVM.Runtime.ClassLiteral<global::java.util.List>.Value);
			__searchTerm = new FunctionKeySearchProperties("searchTerm", 2, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			allValues = createValues();
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeySearchProperties searchId
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __searchId;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeySearchProperties resultList
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __resultList;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeySearchProperties searchTerm
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __searchTerm;
			}
		}
		
		/// <summary>
		/// These members are implicitly numbered 0 to 2 in the same order as the constants, so each
		/// number equals the matching ordinal.
		/// </summary>
		[System.Serializable]
		[IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			searchId,
			resultList,
			searchTerm,
		}
	}
}
