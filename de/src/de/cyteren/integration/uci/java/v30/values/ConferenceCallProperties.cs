/*
 * Lists fourteen named conference call properties, each paired with the Java class its value is
 * expected to have. The static constructor builds every constant from a name, an ordinal and a
 * value class, then stores them in ordinal order in a private array. values() copies that array,
 * valueOf finds a constant by exact name, and getType reports the value class. Static properties
 * and the nested __Enum expose the same constants to .NET code.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;

	[Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/ConferenceCallProperties;>;")]
	[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
	[Serializable]
	public sealed class ConferenceCallProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Constant id, ordinal 0, whose value class is java.lang.String, as are those of number,
		/// name, state, roomId, jabberId and avatarHash.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties idConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties numberConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties nameConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties listeningConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties mutedConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties talkingConstant;

		/// <summary>
		/// Constant wantToSpeak, ordinal 6. Unlike listening, muted, talking and admin, which are
		/// typed as Boolean, its value class is java.lang.Integer.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties wantToSpeakConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties adminConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties stateConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties roomIdConstant;

		/// <summary>
		/// Constant enteredTimestamp, ordinal 10, and the only one whose value class is
		/// java.util.Date.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties enteredTimestampConstant;

		/// <summary>
		/// Constant duration, ordinal 11, typed as java.lang.Long rather than Integer.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties durationConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties jabberIdConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static ConferenceCallProperties avatarHashConstant;

		[Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static ConferenceCallProperties[] valuesArray;

		[SpecialName]
		public static void InitializeClass()
		{
		}

		[Signature("(Ljava/lang/Class<*>;)V")]
		[MethodParameters(new Modifiers[]
		{
			Modifiers.Synthetic,
			Modifiers.Synthetic,
			default(Modifiers)
		})]
		[LineNumberTable(new byte[]
		{
			12, 106, 103
		})]
		private ConferenceCallProperties(string a, int b, global::java.lang.Class c) : base(a, b)
		{
			type = c;
			GC.KeepAlive(this);
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(17)]
		private static ConferenceCallProperties[] createValues()
		{
			// Must run after all fourteen fields are set, or it would collect nulls. The listed
			// order must match ordinals 0 to 13 so that values()[i].ordinal() equals i.
			return new ConferenceCallProperties[]
			{
				idConstant,
				numberConstant,
				nameConstant,
				listeningConstant,
				mutedConstant,
				talkingConstant,
				wantToSpeakConstant,
				adminConstant,
				stateConstant,
				roomIdConstant,
				enteredTimestampConstant,
				durationConstant,
				jabberIdConstant,
				avatarHashConstant
			};
		}

		[LineNumberTable(17)]
		public static ConferenceCallProperties[] values()
		{
			// Returns a new copy on each call, so callers may sort or overwrite it without
			// affecting valuesArray.
			return (ConferenceCallProperties[])valuesArray.Clone();
		}

		[MethodParameters(new Modifiers[]
		{
			Modifiers.Mandated
		})]
		[LineNumberTable(17)]
		public static ConferenceCallProperties valueOf(string a)
		{
			// Names are lower camel case and matched exactly. "roomId" returns roomIdConstant,
			// while "ROOMID" or "room_id" throws IllegalArgumentException, and a null name throws
			// NullPointerException.
			return (ConferenceCallProperties)global::java.lang.Enum.valueOf(ClassLiteral<ConferenceCallProperties>.Value, a);
		}

		[Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			// Returns the class stored at construction. For example, duration gives
			// java.lang.Long, enteredTimestamp gives java.util.Date and admin gives
			// java.lang.Boolean.
			return type;
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties id
		{
			// Hidden from Java, where the static field is the public constant. Only .NET callers
			// go through this getter.
			[HideFromJava]
			get
			{
				return idConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties number
		{
			[HideFromJava]
			get
			{
				return numberConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties name
		{
			[HideFromJava]
			get
			{
				return nameConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties listening
		{
			[HideFromJava]
			get
			{
				return listeningConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties muted
		{
			[HideFromJava]
			get
			{
				return mutedConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties talking
		{
			[HideFromJava]
			get
			{
				return talkingConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties wantToSpeak
		{
			[HideFromJava]
			get
			{
				return wantToSpeakConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties admin
		{
			[HideFromJava]
			get
			{
				return adminConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties state
		{
			[HideFromJava]
			get
			{
				return stateConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties roomId
		{
			[HideFromJava]
			get
			{
				return roomIdConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties enteredTimestamp
		{
			[HideFromJava]
			get
			{
				return enteredTimestampConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties duration
		{
			[HideFromJava]
			get
			{
				return durationConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties jabberId
		{
			[HideFromJava]
			get
			{
				return jabberIdConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static ConferenceCallProperties avatarHash
		{
			[HideFromJava]
			get
			{
				return avatarHashConstant;
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 161, 181, 181, 181, 181, 181, 181,
			181, 181, 181, 182, 182, 182, 182, 246,
			23
		})]
		static ConferenceCallProperties()
		{
			// Each constant pairs its name and ordinal with a value class. Ordinals run 0 to 13 in
			// declaration order and must stay unique and consecutive to agree with createValues
			// and __Enum.
			idConstant = new ConferenceCallProperties("id", 0, ClassLiteral<global::java.lang.String>.Value);
			numberConstant = new ConferenceCallProperties("number", 1, ClassLiteral<global::java.lang.String>.Value);
			nameConstant = new ConferenceCallProperties("name", 2, ClassLiteral<global::java.lang.String>.Value);
			listeningConstant = new ConferenceCallProperties("listening", 3, ClassLiteral<global::java.lang.Boolean>.Value);
			mutedConstant = new ConferenceCallProperties("muted", 4, ClassLiteral<global::java.lang.Boolean>.Value);
			talkingConstant = new ConferenceCallProperties("talking", 5, ClassLiteral<global::java.lang.Boolean>.Value);
			wantToSpeakConstant = new ConferenceCallProperties("wantToSpeak", 6, ClassLiteral<global::java.lang.Integer>.Value);
			adminConstant = new ConferenceCallProperties("admin", 7, ClassLiteral<global::java.lang.Boolean>.Value);
			stateConstant = new ConferenceCallProperties("state", 8, ClassLiteral<global::java.lang.String>.Value);
			roomIdConstant = new ConferenceCallProperties("roomId", 9, ClassLiteral<global::java.lang.String>.Value);
			enteredTimestampConstant = new ConferenceCallProperties("enteredTimestamp", 10, ClassLiteral<global::java.util.Date>.Value);
			durationConstant = new ConferenceCallProperties("duration", 11, ClassLiteral<global::java.lang.Long>.Value);
			jabberIdConstant = new ConferenceCallProperties("jabberId", 12, ClassLiteral<global::java.lang.String>.Value);
			avatarHashConstant = new ConferenceCallProperties("avatarHash", 13, ClassLiteral<global::java.lang.String>.Value);
			// Placed after every constant assignment because createValues reads those fields.
			valuesArray = createValues();
		}

		/// <summary>
		/// .NET enum in the same order as the constants, so default numbering gives each member its
		/// ordinal. For example, avatarHash is 13 in both.
		/// </summary>
		[Serializable]
		[HideFromJava]
		public enum __Enum
		{id,
		number,
		name,
		listening,
		muted,
		talking,
		wantToSpeak,
		admin,
		state,
		roomId,
		enteredTimestamp,
		duration,
		jabberId,
		avatarHash}
	}
}
