/*
 * Defines fifteen named property keys and pairs each with the Java class its value is expected to
 * have. Most are String, userState is a Map and position is an Integer. The static constructor
 * builds every constant with its name, its ordinal and that class, then stores them all in
 * allValues. values() hands out copies of that array, valueOf finds a constant by its exact name,
 * and getType returns the paired class. The public properties give .NET callers the same
 * instances, and the nested __Enum repeats the names in the same order.
 */
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Behaves as a Java enum: every instance is one of the constants created in the static
	/// constructor, and name, ordinal and comparison come from java.lang.Enum.
	/// </summary>
	[IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FunctionKeyProperties;>;")]
	[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Enum | Modifiers.Super)]
	[System.Serializable]
	public sealed class FunctionKeyProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Each of these internal fields holds one constant. It is assigned only in the static
		/// constructor and is read through the public property of the same name.
		/// </summary>
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __id;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __name;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __state;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __type;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __chatId;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __userState;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __imageHash;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __position;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __email;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __phoneNumber;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __phoneNumber2;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __mobilePhoneNumber;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __homePhoneNumber;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __internalPhoneNumber;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyProperties __fax;
		
		/// <summary>
		/// Holds the class expected for values stored under this key. The constructor is the only
		/// place that assigns it, so it does not change after construction.
		/// </summary>
		[IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class _type;
		
		/// <summary>
		/// Holds the constants in ordinal order. It is filled once, after every constant exists,
		/// and is never handed out directly.
		/// </summary>
		[IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static FunctionKeyProperties[] allValues;
		
		/// <summary>
		/// Has an empty body. The constants are built by the static constructor below, not here.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void clinit()
		{
		}
		
		/// <summary>
		/// The constructor is private, so the static constructor is the only place instances come
		/// from. enumName and enumOrdinal go to java.lang.Enum, which uses them for name(),
		/// ordinal() and compareTo.
		/// </summary>
		[IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[IKVM.Attributes.MethodParameters(new Modifiers[]{ Modifiers.Synthetic, Modifiers.Synthetic, 0})]
		[IKVM.Attributes.LineNumberTable(new byte[]{46, 106, 103})]
		private FunctionKeyProperties(string enumName, int enumOrdinal, global::java.lang.Class type) : base(enumName, enumOrdinal)
		{
			this._type = type;
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Lists the constants in the same order as their ordinals 0 to 14. It must run after every
		/// field is assigned, or the array would hold nulls.
		/// </summary>
		[IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
		[IKVM.Attributes.LineNumberTable(19)]
		private static FunctionKeyProperties[] createValues()
		{
			return new FunctionKeyProperties[]{ __id, __name, __state, __type, __chatId, __userState, __imageHash, __position, __email, __phoneNumber, __phoneNumber2, __mobilePhoneNumber, __homePhoneNumber, __internalPhoneNumber, __fax};
		}
		
		/// <summary>
		/// Returns a clone, so a caller that writes into the result cannot change allValues. The
		/// elements are still the shared constant instances.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(19)]
		public static FunctionKeyProperties[] values()
		{
			return (FunctionKeyProperties[])FunctionKeyProperties.allValues.Clone();
		}
		
		/// <summary>
		/// The name must match a constant exactly, including case. For example, "phoneNumber2"
		/// returns the constant with ordinal 10. java.lang.Enum.valueOf throws
		/// IllegalArgumentException for an unknown name and NullPointerException for null.
		/// </summary>
		[IKVM.Attributes.MethodParameters(new Modifiers[]{ Modifiers.Mandated})]
		[IKVM.Attributes.LineNumberTable(19)]
		public static FunctionKeyProperties valueOf(string name)
		{
			return (FunctionKeyProperties)global::java.lang.Enum.valueOf(IKVM.Runtime.ClassLiteral<FunctionKeyProperties>.Value, name);
		}
		
		/// <summary>
		/// Returns the class given at construction. For example, position gives java.lang.Integer,
		/// userState gives java.util.Map, and email gives java.lang.String.
		/// </summary>
		[IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return _type;
		}

		/// <summary>
		/// Creates the constants with contiguous ordinals 0 to 14 in declaration order. That order
		/// has to agree with createValues and __Enum.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 163, 181, 245, 70, 245, 70, 245, 69, 245, 71, 245, 70, 181, 245, 69, 245, 69, 246, 69, 246, 69, 246, 69, 246, 69, 246, 69, 246, 159, 183})]
		static FunctionKeyProperties()
		{
			__id = new FunctionKeyProperties("id", 0, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			__name = new FunctionKeyProperties("name", 1, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			__state = new FunctionKeyProperties("state", 2, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			__type = new FunctionKeyProperties("type", 3, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			__chatId = new FunctionKeyProperties("chatId", 4, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// userState is the only key paired with a Map, and the Map is raw, with no key or
			// value types recorded.
			__userState = new FunctionKeyProperties("userState", 5, IKVM.Runtime.ClassLiteral<global::java.util.Map>.Value);
			__imageHash = new FunctionKeyProperties("imageHash", 6, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// position is the only key whose values are expected to be Integer rather than String.
			__position = new FunctionKeyProperties("position", 7, IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
			__email = new FunctionKeyProperties("email", 8, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			__phoneNumber = new FunctionKeyProperties("phoneNumber", 9, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			__phoneNumber2 = new FunctionKeyProperties("phoneNumber2", 10, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			__mobilePhoneNumber = new FunctionKeyProperties("mobilePhoneNumber", 11, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			__homePhoneNumber = new FunctionKeyProperties("homePhoneNumber", 12, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			__internalPhoneNumber = new FunctionKeyProperties("internalPhoneNumber", 13, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			__fax = new FunctionKeyProperties("fax", 14, IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// Runs last because createValues reads every constant field. Run earlier, it would
			// capture nulls.
			allValues = createValues();
		}
		
		/// <summary>
		/// Each read-only property returns the shared instance from its backing field, so reference
		/// comparisons with the fields or with valueOf results hold.
		/// </summary>
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties id
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __id;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties name
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __name;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties state
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __state;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties type
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __type;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties chatId
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __chatId;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties userState
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __userState;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties imageHash
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __imageHash;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties position
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __position;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties email
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __email;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties phoneNumber
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __phoneNumber;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties phoneNumber2
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __phoneNumber2;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties mobilePhoneNumber
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __mobilePhoneNumber;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties homePhoneNumber
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __homePhoneNumber;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties internalPhoneNumber
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __internalPhoneNumber;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyProperties fax
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __fax;
			}
		}
		
		/// <summary>
		/// These members take the implicit numbers 0 to 14 in the same order as the constants. Each
		/// number therefore equals the ordinal of the constant with the same name, for example fax
		/// = 14.
		/// </summary>
		[System.Serializable]
		[IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			id,
			name,
			state,
			type,
			chatId,
			userState,
			imageHash,
			position,
			email,
			phoneNumber,
			phoneNumber2,
			mobilePhoneNumber,
			homePhoneNumber,
			internalPhoneNumber,
			fax,
		}
	}
}
