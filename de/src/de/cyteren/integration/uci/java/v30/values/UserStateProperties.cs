/*
 * Defines a closed set of six named keys for user state properties as a Java-style enum on IKVM's
 * java.lang.Enum base. Each key is paired with the Java class associated with its value. The
 * static constructor creates the constants in ordinal order and then snapshots them into a private
 * array. values() returns copies of that array, valueOf() finds a constant by exact name, and
 * getType() returns the class paired with one constant. Public properties return the same
 * instances to .NET code, and the nested __Enum repeats the names with the same integer ordinals.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.values
{

	/// <summary>
	/// Sealed with a private constructor, so the six constants built in the static constructor are
	/// the only instances this code creates.
	/// </summary>
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/UserStateProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::System.Serializable]
	public sealed class UserStateProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Each internal field below holds one constant, is assigned exactly once in the static
		/// constructor, and backs the same-named public property. Ordinals run from 0 here to 5 for
		/// telephonyState.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties doNotDisturbSettingConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties redirectAlwaysActiveConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties chatPresenceConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties chatPresenceMessageConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties avatarHashConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties telephonyStateConstant;

		/// <summary>
		/// Class paired with this constant by the constructor and returned unchanged by getType:
		/// java.lang.Boolean for the first two keys and java.lang.String for the other four.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;

		/// <summary>
		/// Private snapshot of all six constants in ordinal order, filled after they are created;
		/// callers only receive clones of it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties[] valuesArray;

		/// <summary>
		/// Empty body. Calling it forces the explicit static constructor to have run, so all
		/// constants and valuesArray are assigned afterwards.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void ensureInitialized()
		{
		}

		/// <summary>
		/// Only the static constructor calls this. Name and ordinal are handed to java.lang.Enum
		/// for name() and ordinal(), and type is kept for getType.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic, (global::IKVM.Attributes.Modifiers)0 })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 189, 106, 103 })]
		private UserStateProperties(string name, int ordinal, global::java.lang.Class type)
			: base(name, ordinal)
		{
			this.type = type;
		}

		/// <summary>
		/// Array order sets the order of values() and equals the ordinals. This has to run after
		/// the six assignments, or the missing ones would be null.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(17)]
		private static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties[] createValues()
		{
			return new global::de.cyteren.integration.uci.java.v30.values.UserStateProperties[] { doNotDisturbSettingConstant, redirectAlwaysActiveConstant, chatPresenceConstant, chatPresenceMessageConstant, avatarHashConstant, telephonyStateConstant };
		}

		/// <summary>
		/// Returns a shallow copy, a new array of the same six objects, so changes to it do not
		/// reach valuesArray.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(17)]
		public static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.UserStateProperties[])valuesArray.Clone();
		}

		/// <summary>
		/// Looks up by the exact, case-sensitive constant name through java.lang.Enum.valueOf.
		/// valueOf("avatarHash") returns avatarHash, valueOf("AvatarHash") throws
		/// IllegalArgumentException, and null throws NullPointerException.
		/// </summary>
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { (global::IKVM.Attributes.Modifiers)(-32768) })]
		[global::IKVM.Attributes.LineNumberTable(17)]
		public static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties valueOf(string @string)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.UserStateProperties)global::java.lang.Enum.valueOf((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.UserStateProperties>.Value, @string);
		}

		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return this.type;
		}

		/// <summary>
		/// Creates the constants with ordinals 0 to 5 in the same order as createValues and __Enum,
		/// then builds valuesArray last.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 161, 181, 245, 70, 181, 245, 70, 245, 70, 245, 38 })]
		static UserStateProperties()
		{
			doNotDisturbSettingConstant = new global::de.cyteren.integration.uci.java.v30.values.UserStateProperties("doNotDisturbSetting", 0, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
			redirectAlwaysActiveConstant = new global::de.cyteren.integration.uci.java.v30.values.UserStateProperties("redirectAlwaysActive", 1, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
			chatPresenceConstant = new global::de.cyteren.integration.uci.java.v30.values.UserStateProperties("chatPresence", 2, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			chatPresenceMessageConstant = new global::de.cyteren.integration.uci.java.v30.values.UserStateProperties("chatPresenceMessage", 3, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			avatarHashConstant = new global::de.cyteren.integration.uci.java.v30.values.UserStateProperties("avatarHash", 4, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// telephonyState is paired with java.lang.String, so getType gives String for it, not
			// a dedicated state class.
			telephonyStateConstant = new global::de.cyteren.integration.uci.java.v30.values.UserStateProperties("telephonyState", 5, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			valuesArray = createValues();
		}

		/// <summary>
		/// Getter hidden from Java; it returns the internal field, so it is the same instance that
		/// values() and valueOf hand out.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties doNotDisturbSetting
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return doNotDisturbSettingConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties redirectAlwaysActive
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return redirectAlwaysActiveConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties chatPresence
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return chatPresenceConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties chatPresenceMessage
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return chatPresenceMessageConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties avatarHash
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return avatarHashConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UserStateProperties telephonyState
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return telephonyStateConstant;
			}
		}

		/// <summary>
		/// Plain .NET enum whose integer values equal the like-named constants' ordinals, from
		/// doNotDisturbSetting = 0 through telephonyState = 5. It has to change together with the
		/// static constructor to stay in step.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum : int
		{
			doNotDisturbSetting = 0,
			redirectAlwaysActive = 1,
			chatPresence = 2,
			chatPresenceMessage = 3,
			avatarHash = 4,
			telephonyState = 5,
		}
	}
}
