/*
 * A Java-style enum with three constants, uciCallId, phone and context, each recording the Java
 * String class as the type that getType returns. The static constructor creates the constants with
 * ordinals 0 to 2 and only then copies them into enumconstants_. values clones that array, and
 * valueOf looks names up through java.lang.Enum.valueOf. The static properties and the nested
 * __Enum expose the same three constants to .NET code in the same order.
 */
using System;
using global::System.Runtime.Serialization;
using global::IKVM.Runtime;

namespace de.cyteren.integration.uci.java.v30.values
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/AcceptCallOnPhoneRequestProperties;>" + ";")]
	public sealed class AcceptCallOnPhoneRequestProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Backing fields for the constants, assigned once in the static constructor and read by
		/// the public properties.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties uciCallIdConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties phoneConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties contextConstant;

		/// <summary>
		/// Java class recorded for each constant; it is String for all three.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;

		/// <summary>
		/// Shared array in ordinal order. Callers only ever receive clones of it through values.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties[] enumconstants_;

		/// <summary>
		/// Private, so only the static constructor creates instances. The name and ordinal go to
		/// java.lang.Enum, which uses them for name(), ordinal() and valueOf lookups.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 179, 106, 103 })]
		private AcceptCallOnPhoneRequestProperties(string enum_name, int enum_ordinal, global::java.lang.Class type)
			: base(enum_name, enum_ordinal)
		{
			this.type = type;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Builds the array in ordinal order. It has to run after the three fields are assigned, or
		/// the array would hold nulls.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(18)]
		private static de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties[] enumconstants()
		{
			return new de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties[3]
			{
				uciCallIdConstant,
				phoneConstant,
				contextConstant
			};
		}

		/// <summary>
		/// Returns a fresh copy on every call, so a caller that changes the returned array cannot
		/// alter the shared one.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(18)]
		public static de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties[] values()
		{
			return (de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties[])enumconstants_.Clone();
		}

		/// <summary>
		/// Exact, case-sensitive name lookup. For example, "phone" returns phoneConstant, while
		/// "Phone" makes java.lang.Enum.valueOf throw IllegalArgumentException.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(18)]
		public static de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties valueOf(string name)
		{
			return (de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties)global::java.lang.Enum.valueOf(ClassLiteral<de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties>.Value, name);
		}

		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return type;
		}

		/// <summary>
		/// Order matters here: the constants are created first, and the snapshot array is built
		/// last.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 165, 245, 69, 245, 69, 245, 49 })]
		static AcceptCallOnPhoneRequestProperties()
		{
			uciCallIdConstant = new de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties("uciCallId", 0, ClassLiteral<global::java.lang.String>.Value);
			phoneConstant = new de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties("phone", 1, ClassLiteral<global::java.lang.String>.Value);
			contextConstant = new de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties("context", 2, ClassLiteral<global::java.lang.String>.Value);
			// Runs after all three assignments, so the snapshot sees non-null constants.
			enumconstants_ = enumconstants();
		}

		/// <summary>
		/// The three properties return the same instances as the backing fields and are hidden from
		/// Java callers.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties uciCallId
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return uciCallIdConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties phone
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return phoneConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static de.cyteren.integration.uci.java.v30.values.AcceptCallOnPhoneRequestProperties context
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return contextConstant;
			}
		}

		/// <summary>
		/// Mirrors the constants with matching ordinals: uciCallId 0, phone 1, context 2. Keep both
		/// lists in the same order when a constant is added.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			uciCallId,
			phone,
			context
		}
	}
}
