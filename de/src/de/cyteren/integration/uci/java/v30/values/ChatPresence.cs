/*
 * Defines six fixed chat presence states as a Java-style enum. The static constructor creates each
 * constant with its name and ordinal, then stores them in ordinal order in a private array.
 * values() hands out copies of that array, and valueOf looks a constant up by its exact name.
 * Read-only properties and the nested __Enum give .NET callers the same six states.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;

	[Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/ChatPresence;>;")]
	[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
	[Serializable]
	public sealed class ChatPresence : global::java.lang.Enum
	{
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ChatPresence unavailableConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ChatPresence availableConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ChatPresence freeForChatConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ChatPresence awayConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ChatPresence extendedAwayConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ChatPresence doNotDisturbConstant;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static ChatPresence[] valuesArray;

		[SpecialName]
		public static void InitializeClass()
		{
		}

		[Signature("()V")]
		[MethodParameters(new Modifiers[]
		{
			Modifiers.Synthetic,
			Modifiers.Synthetic
		})]
		[LineNumberTable(14)]
		private ChatPresence(string a, int b) : base(a, b)
		{
			GC.KeepAlive(this);
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(14)]
		private static ChatPresence[] createValues()
		{
			// Must run after every constant field is assigned, or the array would capture nulls.
			// The element order has to match the ordinals 0 to 5 given in the static constructor.
			return new ChatPresence[]
			{
				unavailableConstant,
				availableConstant,
				freeForChatConstant,
				awayConstant,
				extendedAwayConstant,
				doNotDisturbConstant
			};
		}

		[LineNumberTable(14)]
		public static ChatPresence[] values()
		{
			// Clone gives each caller a fresh array, so writing into the result leaves valuesArray
			// and later calls unaffected.
			return (ChatPresence[])valuesArray.Clone();
		}

		[MethodParameters(new Modifiers[]
		{
			Modifiers.Mandated
		})]
		[LineNumberTable(14)]
		public static ChatPresence valueOf(string a)
		{
			// Matches the exact, case-sensitive constant name. For example, "AWAY" gives
			// awayConstant, while "away" throws IllegalArgumentException and a null name throws
			// NullPointerException.
			return (ChatPresence)global::java.lang.Enum.valueOf(ClassLiteral<ChatPresence>.Value, a);
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ChatPresence UNAVAILABLE
		{
			// HideFromJava keeps this getter out of the Java view, where the static field itself
			// is the public constant.
			[HideFromJava]
			get
			{
				return unavailableConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ChatPresence AVAILABLE
		{
			[HideFromJava]
			get
			{
				return availableConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ChatPresence FREE_FOR_CHAT
		{
			[HideFromJava]
			get
			{
				return freeForChatConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ChatPresence AWAY
		{
			[HideFromJava]
			get
			{
				return awayConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ChatPresence EXTENDED_AWAY
		{
			[HideFromJava]
			get
			{
				return extendedAwayConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ChatPresence DO_NOT_DISTURB
		{
			[HideFromJava]
			get
			{
				return doNotDisturbConstant;
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 157, 112, 112, 112, 112, 112, 240,
			58
		})]
		static ChatPresence()
		{
			unavailableConstant = new ChatPresence("UNAVAILABLE", 0);
			availableConstant = new ChatPresence("AVAILABLE", 1);
			freeForChatConstant = new ChatPresence("FREE_FOR_CHAT", 2);
			awayConstant = new ChatPresence("AWAY", 3);
			extendedAwayConstant = new ChatPresence("EXTENDED_AWAY", 4);
			doNotDisturbConstant = new ChatPresence("DO_NOT_DISTURB", 5);
			// Runs last because createValues reads the six fields assigned just above.
			valuesArray = createValues();
		}

		/// <summary>
		/// Plain .NET enum mirroring the constants. Its default numbering of 0 to 5 lines up with
		/// the ordinals in the static constructor, so AWAY is 3 in both.
		/// </summary>
		[Serializable]
		[HideFromJava]
		public enum __Enum
		{UNAVAILABLE,
		AVAILABLE,
		FREE_FOR_CHAT,
		AWAY,
		EXTENDED_AWAY,
		DO_NOT_DISTURB}
	}
}
