/*
 * Names the three properties of a phone number record, id, number and groupId, as java.lang.Enum
 * constants that each record java.lang.String as their value class. The static constructor creates
 * them with ordinals 0 to 2 and then builds allValues, which values() copies and valueOf resolves
 * by name. getType returns the recorded class, and __Enum plus the static properties expose the
 * same constants to .NET code.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace de.cyteren.integration.uci.java.v30.values
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/PhoneNumberProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[Serializable]
	public sealed class PhoneNumberProperties : global::java.lang.Enum
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static PhoneNumberProperties _id;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static PhoneNumberProperties _number;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static PhoneNumberProperties _groupId;

		/// <summary>
		/// Set once by the constructor; all three constants store java.lang.String here, so getType
		/// gives String for id and groupId as well as for number.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static PhoneNumberProperties[] allValues;

		/// <summary>
		/// The ordinal must match the constant's slot in createValues and its __Enum number, since
		/// java.lang.Enum uses it for ordinal() and compareTo ordering.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[]
		{
			global::IKVM.Attributes.Modifiers.Synthetic,
			global::IKVM.Attributes.Modifiers.Synthetic,
			0
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			174,
			106,
			103
		})]
		private PhoneNumberProperties(string name, int ordinal, global::java.lang.Class valueType)
			: base(name, ordinal)
		{
			type = valueType;
			GC.KeepAlive(this);
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(17)]
		private static PhoneNumberProperties[] createValues()
		{
			// This order is the order values() reports: id, number, then groupId.
			return new PhoneNumberProperties[]
			{
				_id,
				_number,
				_groupId
			};
		}

		[global::IKVM.Attributes.LineNumberTable(17)]
		public static PhoneNumberProperties[] values()
		{
			// Clone gives each caller its own three-element array, so allValues stays unchanged
			// whatever the caller does with the result.
			return (PhoneNumberProperties[])allValues.Clone();
		}

		[global::IKVM.Attributes.LineNumberTable(17)]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[]
		{
			Modifiers.Mandated
		})]
		public static PhoneNumberProperties valueOf(string name)
		{
			// Resolves only the exact constructor names such as "groupId"; any other string,
			// including "groupid", makes java.lang.Enum.valueOf throw IllegalArgumentException.
			return (PhoneNumberProperties)global::java.lang.Enum.valueOf(ClassLiteral<PhoneNumberProperties>.Value, name);
		}

		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return type;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			161,
			181,
			245,
			70,
			245,
			53
		})]
		static PhoneNumberProperties()
		{
			_id = new PhoneNumberProperties("id", 0, ClassLiteral<global::java.lang.String>.Value);
			_number = new PhoneNumberProperties("number", 1, ClassLiteral<global::java.lang.String>.Value);
			_groupId = new PhoneNumberProperties("groupId", 2, ClassLiteral<global::java.lang.String>.Value);
			// Placed after the three assignments, because createValues reads the fields and would
			// otherwise store nulls.
			allValues = createValues();
		}

		/// <summary>
		/// .NET mirror whose numbers equal the ordinals above; for example, groupId = 2.
		/// </summary>
		[Serializable]
		[IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			id = 0,
			number = 1,
			groupId = 2
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static PhoneNumberProperties id
		{
			[HideFromJava]
			get
			{
				return PhoneNumberProperties._id;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static PhoneNumberProperties number
		{
			[HideFromJava]
			get
			{
				return PhoneNumberProperties._number;
			}
		}

		/// <summary>
		/// Returns the same instance as _groupId, so a reference comparison with an element of
		/// values() holds.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static PhoneNumberProperties groupId
		{
			[HideFromJava]
			get
			{
				return PhoneNumberProperties._groupId;
			}
		}
	}
}
