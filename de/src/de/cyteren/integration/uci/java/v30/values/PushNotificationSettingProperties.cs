/*
 * Names the two settings of a push notification registration, pushService and pushToken, as
 * java.lang.Enum constants that both record java.lang.String as their value class. The static
 * constructor creates them with ordinals 0 and 1, then builds allValues for values() and valueOf.
 * getType returns the recorded class, and __Enum and the static properties give .NET callers the
 * same two constants. The class field is named clazz here rather than type, but getType reads it
 * the same way as the other property enums.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace de.cyteren.integration.uci.java.v30.values
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/PushNotificationSettingProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[Serializable]
	public sealed class PushNotificationSettingProperties : global::java.lang.Enum
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static PushNotificationSettingProperties _pushService;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static PushNotificationSettingProperties _pushToken;

		/// <summary>
		/// Assigned only in the constructor and read only by getType; both constants hold
		/// java.lang.String.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class clazz;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static PushNotificationSettingProperties[] allValues;

		/// <summary>
		/// Passes name and ordinal to java.lang.Enum; the ordinal must agree with the position in
		/// createValues and the number in __Enum.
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
			169,
			106,
			103
		})]
		private PushNotificationSettingProperties(string name, int ordinal, global::java.lang.Class valueType)
			: base(name, ordinal)
		{
			clazz = valueType;
			GC.KeepAlive(this);
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(14)]
		private static PushNotificationSettingProperties[] createValues()
		{
			return new PushNotificationSettingProperties[]
			{
				_pushService,
				_pushToken
			};
		}

		[global::IKVM.Attributes.LineNumberTable(14)]
		public static PushNotificationSettingProperties[] values()
		{
			// Returns a two-element copy, so callers cannot reorder or null out the shared list.
			return (PushNotificationSettingProperties[])allValues.Clone();
		}

		[global::IKVM.Attributes.LineNumberTable(14)]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[]
		{
			Modifiers.Mandated
		})]
		public static PushNotificationSettingProperties valueOf(string name)
		{
			// Lookup is by exact name: "pushToken" resolves, while "PushToken" or any unknown
			// string makes java.lang.Enum.valueOf throw IllegalArgumentException.
			return (PushNotificationSettingProperties)global::java.lang.Enum.valueOf(ClassLiteral<PushNotificationSettingProperties>.Value, name);
		}

		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return clazz;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			160,
			245,
			69,
			245,
			55
		})]
		static PushNotificationSettingProperties()
		{
			_pushService = new PushNotificationSettingProperties("pushService", 0, ClassLiteral<global::java.lang.String>.Value);
			_pushToken = new PushNotificationSettingProperties("pushToken", 1, ClassLiteral<global::java.lang.String>.Value);
			// Must follow both assignments, because createValues copies the fields as they stand
			// at that moment.
			allValues = createValues();
		}

		/// <summary>
		/// Numbers equal the ordinals: pushService = 0, pushToken = 1.
		/// </summary>
		[Serializable]
		[IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			pushService = 0,
			pushToken = 1
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static PushNotificationSettingProperties pushService
		{
			[HideFromJava]
			get
			{
				return PushNotificationSettingProperties._pushService;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static PushNotificationSettingProperties pushToken
		{
			[HideFromJava]
			get
			{
				return PushNotificationSettingProperties._pushToken;
			}
		}
	}
}
