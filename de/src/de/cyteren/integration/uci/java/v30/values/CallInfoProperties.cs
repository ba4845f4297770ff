/*
 * Defines a Java-style enum with four constants, state, duration, number and description, each a
 * java.lang.Enum singleton that also records a java.lang.Class. Three of them carry String and
 * duration carries Integer, and getType returns that class. The static constructor assigns the
 * ordinals 0 to 3 in declaration order and then captures the constants in _values. values() hands
 * out copies of that array, and valueOf resolves a constant by name through java.lang.Enum. Public
 * properties wrap the internal fields, and __Enum mirrors the ordinals for .NET code.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.values
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CallInfoProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Super)]
	[Serializable]
	public sealed class CallInfoProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Returns the single instance in _state, created with ordinal 0 and String as its type.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static CallInfoProperties state
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _state; }
		}
		
		/// <summary>
		/// Returns _duration, the one constant here whose getType is Integer rather than String.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static CallInfoProperties duration
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _duration; }
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static CallInfoProperties number
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _number; }
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static CallInfoProperties description
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _description; }
		}
		
		/// <summary>
		/// The body is empty. Calling it makes the static constructor run, so all four constants
		/// and _values exist before the caller continues.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void InitializeEnumConstants()
		{
		}
		
		/// <summary>
		/// Private, so constants are created only by the static constructor below. The name and
		/// ordinal set up java.lang.Enum, and p2 is stored for getType.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.MethodParameters(new[]{ global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.None })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{ 159, 175, 106, 103 })]
		private CallInfoProperties(string p0, int p1, global::java.lang.Class p2)
			: base(p0, p1)
		{
			type = p2;
			// Holds a reference to the instance until the constructor has finished.
			global::System.GC.KeepAlive(this);
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(17)]
		private static CallInfoProperties[] createValues()
		{
			// The array order must equal the ordinals: [state, duration, number, description] with
			// indices 0 to 3. It reads the static fields, so it depends on their having been
			// assigned first.
			return new[]{ _state, _duration, _number, _description };
		}
		
		[global::IKVM.Attributes.LineNumberTable(17)]
		public static CallInfoProperties[] values()
		{
			// Returns a new four-element array on each call, for example index 2 is number.
			// Changing the copy does not change _values, but its elements are the same shared
			// constants.
			return (CallInfoProperties[])_values.Clone();
		}
		
		[global::IKVM.Attributes.MethodParameters(new[] { global::IKVM.Attributes.Modifiers.Mandated })]
		[global::IKVM.Attributes.LineNumberTable(17)]
		public static CallInfoProperties valueOf(string a)
		{
			// Matches names exactly, so "duration" returns _duration, while "Duration" throws
			// IllegalArgumentException and null throws NullPointerException.
			return (CallInfoProperties)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<CallInfoProperties>.Value, a);
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			// For example, duration.getType() gives the Integer class, while state, number and
			// description each give the String class.
			return type;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[]{ 159, 162, 181, 181, 181, 245, 52 })]
		static CallInfoProperties()
		{
			_state = new global::de.cyteren.integration.uci.java.v30.values.CallInfoProperties("state", 0, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// Unlike its neighbours, this constant is created with Integer, which is what getType
			// later reports for it.
			_duration = new global::de.cyteren.integration.uci.java.v30.values.CallInfoProperties("duration", 1, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
			_number = new global::de.cyteren.integration.uci.java.v30.values.CallInfoProperties("number", 2, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			_description = new global::de.cyteren.integration.uci.java.v30.values.CallInfoProperties("description", 3, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// Must run after all four constructor calls; placed earlier, some entries of _values
			// would be null.
			_values = createValues();
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CallInfoProperties _state;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CallInfoProperties _duration;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CallInfoProperties _number;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CallInfoProperties _description;
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.CallInfoProperties[] _values;
		
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			/// <summary>
			/// Each number equals the ordinal passed to the constructor, so (int)__Enum.description
			/// is 3, as is _description.ordinal().
			/// </summary>
			state = 0,
			duration = 1,
			number = 2,
			description = 3,
		}
	}
}
