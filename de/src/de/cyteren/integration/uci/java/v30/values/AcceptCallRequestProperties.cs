/*
 * Defines a Java-style enum with two constants, uciCallId and context, as singleton instances of a
 * class derived from java.lang.Enum. Each constant also stores a java.lang.Class, which getType
 * returns; both use String. The static constructor builds the constants in ordinal order and then
 * copies them into _values. values() hands out copies of that array, and valueOf finds a constant
 * by its exact name through java.lang.Enum. The nested __Enum repeats the same ordinals as a plain
 * .NET enum.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.values
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/AcceptCallRequestProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Super)]
	[Serializable]
	public sealed class AcceptCallRequestProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Returns the instance held in _uciCallId, so every read gives the same object. The getter
		/// is marked HideFromJava, so only .NET callers use this property.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static AcceptCallRequestProperties uciCallId
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _uciCallId; }
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static AcceptCallRequestProperties context
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _context; }
		}
		
		/// <summary>
		/// The body is empty, but because the class has an explicit static constructor, any call
		/// here makes that constructor run first, so the constants and _values exist afterwards.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void InitializeEnumConstants()
		{
		}
		
		/// <summary>
		/// Private, so new constants can only be created inside this class. The name and ordinal go
		/// to java.lang.Enum, which backs name(), ordinal() and comparisons; p2 becomes the value
		/// getType returns.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.MethodParameters(new[]{ global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.None })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{ 159, 174, 106, 103 })]
		private AcceptCallRequestProperties(string p0, int p1, global::java.lang.Class p2)
			: base(p0, p1)
		{
			type = p2;
			// Keeps the new instance reachable until the constructor body has finished.
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// The array order must match the ordinals, so index 1 holds _context with ordinal 1. It
		/// reads the static fields, so it gives nulls if called before they are assigned.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(18)]
		private static AcceptCallRequestProperties[] createValues()
		{
			return new[]{ _uciCallId, _context };
		}
		
		[global::IKVM.Attributes.LineNumberTable(18)]
		public static AcceptCallRequestProperties[] values()
		{
			// Clone gives each caller a new array, so writing into it cannot reorder or replace
			// _values; the elements are still the shared constants.
			return (AcceptCallRequestProperties[])_values.Clone();
		}
		
		[global::IKVM.Attributes.MethodParameters(new[] { global::IKVM.Attributes.Modifiers.Mandated })]
		[global::IKVM.Attributes.LineNumberTable(18)]
		public static AcceptCallRequestProperties valueOf(string a)
		{
			// The name must match exactly: "context" returns _context, while "Context" makes
			// java.lang.Enum.valueOf throw IllegalArgumentException, and null throws
			// NullPointerException.
			return (AcceptCallRequestProperties)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<AcceptCallRequestProperties>.Value, a);
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return type;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[]{ 159, 165, 245, 69, 245, 54 })]
		static AcceptCallRequestProperties()
		{
			_uciCallId = new global::de.cyteren.integration.uci.java.v30.values.AcceptCallRequestProperties("uciCallId", 0, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			_context = new global::de.cyteren.integration.uci.java.v30.values.AcceptCallRequestProperties("context", 1, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// This must stay after both constructor calls; moved earlier, _values would hold two
			// nulls.
			_values = createValues();
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static AcceptCallRequestProperties _uciCallId;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static AcceptCallRequestProperties _context;
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.AcceptCallRequestProperties[] _values;
		
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			/// <summary>
			/// These numbers equal the ordinals given to the constructor, so (int)__Enum.context is
			/// 1, the same as _context.ordinal().
			/// </summary>
			uciCallId = 0,
			context = 1,
		}
	}
}
