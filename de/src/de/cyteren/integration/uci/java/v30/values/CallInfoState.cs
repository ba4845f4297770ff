/*
 * Defines a Java-style enum with the three constants RINGING, ACTIVE and ON_HOLD, each a singleton
 * instance of a java.lang.Enum subclass. Unlike the property enums, these constants carry only a
 * name and an ordinal and have no type field. The static constructor creates them with ordinals 0
 * to 2 and then stores them in _values. values() copies that array and valueOf looks constants up
 * by name. The public properties use the Java constant names, while the backing fields use
 * different spellings such as _onHold.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.values
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CallInfoState;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Super)]
	[Serializable]
	public sealed class CallInfoState : global::java.lang.Enum
	{
		/// <summary>
		/// Returns the instance in _ringing, whose Java name is "RINGING" and whose ordinal is 0.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static CallInfoState RINGING
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _ringing; }
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static CallInfoState ACTIVE
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _active; }
		}
		
		/// <summary>
		/// The property is named ON_HOLD but reads _onHold; valueOf depends on the name string
		/// "ON_HOLD" given in the static constructor, not on the field name.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static CallInfoState ON_HOLD
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _onHold; }
		}
		
		/// <summary>
		/// An empty method whose call still makes the static constructor run, so the three
		/// constants and _values are ready afterwards.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void InitializeEnumConstants()
		{
		}
		
		/// <summary>
		/// Takes only a name and an ordinal, both passed to java.lang.Enum; there is no extra field
		/// to set.
		/// </summary>
		[global::IKVM.Attributes.Signature("()V")]
		[global::IKVM.Attributes.MethodParameters(new[]{ global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic })]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private CallInfoState(string p0, int p1)
			: base(p0, p1)
		{
			// Keeps the instance reachable until the constructor returns.
			global::System.GC.KeepAlive(this);
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private static CallInfoState[] createValues()
		{
			// Index equals ordinal: 0 is _ringing, 1 is _active and 2 is _onHold. It must run
			// after all three are assigned.
			return new[]{ _ringing, _active, _onHold };
		}
		
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static CallInfoState[] values()
		{
			// Clone returns a separate three-element array each time, so callers cannot change the
			// order that later calls see.
			return (CallInfoState[])_values.Clone();
		}
		
		[global::IKVM.Attributes.MethodParameters(new[] { global::IKVM.Attributes.Modifiers.Mandated })]
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static CallInfoState valueOf(string a)
		{
			// Uses the exact Java names: "ON_HOLD" returns _onHold, while "onHold" or "on_hold"
			// throws IllegalArgumentException.
			return (CallInfoState)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<CallInfoState>.Value, a);
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[]{ 159, 159, 240, 70, 176, 240, 53 })]
		static CallInfoState()
		{
			_ringing = new global::de.cyteren.integration.uci.java.v30.values.CallInfoState("RINGING", 0);
			_active = new global::de.cyteren.integration.uci.java.v30.values.CallInfoState("ACTIVE", 1);
			_onHold = new global::de.cyteren.integration.uci.java.v30.values.CallInfoState("ON_HOLD", 2);
			// Kept last so that createValues sees all three constants instead of nulls.
			_values = createValues();
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CallInfoState _ringing;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CallInfoState _active;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CallInfoState _onHold;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.CallInfoState[] _values;
		
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			/// <summary>
			/// The numbers match the ordinals, so (int)__Enum.ON_HOLD is 2, equal to
			/// _onHold.ordinal().
			/// </summary>
			RINGING = 0,
			ACTIVE = 1,
			ON_HOLD = 2,
		}
	}
}
