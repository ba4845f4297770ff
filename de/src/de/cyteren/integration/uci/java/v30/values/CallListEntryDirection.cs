/*
 * Defines a Java-style enum with the three constants INBOUND, OUTBOUND and BOTH, each a singleton
 * derived from java.lang.Enum with a name and an ordinal and no further state. The static
 * constructor creates them in order and then puts them into _values. values() hands out copies of
 * that array, and valueOf finds a constant by its exact name through java.lang.Enum. Public
 * properties expose the internal fields to .NET code, and the nested __Enum gives the same
 * ordinals as numbers.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.values
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CallListEntryDirection;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Super)]
	[Serializable]
	public sealed class CallListEntryDirection : global::java.lang.Enum
	{
		/// <summary>
		/// Returns the instance in _inbound, the first constant, with ordinal 0. The getter is
		/// hidden from Java through HideFromJava.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static CallListEntryDirection INBOUND
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _inbound; }
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static CallListEntryDirection OUTBOUND
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _outbound; }
		}
		
		/// <summary>
		/// Returns _both, the last constant, with ordinal 2.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static CallListEntryDirection BOTH
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _both; }
		}
		
		/// <summary>
		/// The body is empty, but calling it makes the static constructor run, so INBOUND,
		/// OUTBOUND, BOTH and _values are set before the caller goes on.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void InitializeEnumConstants()
		{
		}
		
		/// <summary>
		/// Private, so new constants can only be made within this class; the name and ordinal are
		/// passed straight to java.lang.Enum.
		/// </summary>
		[global::IKVM.Attributes.Signature("()V")]
		[global::IKVM.Attributes.MethodParameters(new[]{ global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic })]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private CallListEntryDirection(string p0, int p1)
			: base(p0, p1)
		{
			// Keeps the object reachable until the constructor body ends.
			global::System.GC.KeepAlive(this);
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private static CallListEntryDirection[] createValues()
		{
			// The order in the array must match the ordinals: _inbound, _outbound and _both at
			// indices 0, 1 and 2. It reads the fields and needs them to be assigned first.
			return new[]{ _inbound, _outbound, _both };
		}
		
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static CallListEntryDirection[] values()
		{
			// Returns a copy each time, so a caller that sorts or overwrites the result leaves
			// _values and later results unchanged.
			return (CallListEntryDirection[])_values.Clone();
		}
		
		[global::IKVM.Attributes.MethodParameters(new[] { global::IKVM.Attributes.Modifiers.Mandated })]
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static CallListEntryDirection valueOf(string a)
		{
			// The name must match exactly: "OUTBOUND" gives _outbound, while "Outbound" throws
			// IllegalArgumentException and null throws NullPointerException.
			return (CallListEntryDirection)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<CallListEntryDirection>.Value, a);
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[]{ 159, 159, 176, 176, 240, 56 })]
		static CallListEntryDirection()
		{
			_inbound = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection("INBOUND", 0);
			_outbound = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection("OUTBOUND", 1);
			_both = new global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection("BOTH", 2);
			// Must come after the three constructor calls; otherwise the captured array would
			// contain nulls.
			_values = createValues();
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CallListEntryDirection _inbound;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CallListEntryDirection _outbound;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CallListEntryDirection _both;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection[] _values;
		
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			/// <summary>
			/// These numbers equal the ordinals, so (int)__Enum.BOTH is 2, the same as
			/// _both.ordinal().
			/// </summary>
			INBOUND = 0,
			OUTBOUND = 1,
			BOTH = 2,
		}
	}
}
