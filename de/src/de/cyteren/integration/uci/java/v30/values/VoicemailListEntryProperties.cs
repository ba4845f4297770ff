/*
 * Enumerates the eleven fields of a voicemail list entry as a Java-style enum, each constant
 * pairing a default sort direction with the Java class of its values. The static constructor
 * creates the constants in ordinal order and then snapshots them into enumValues, which values()
 * copies and valueOf searches by name. .NET callers reach the constants through read-only
 * properties, and __Enum mirrors the same ordinals as a plain enum.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace de.cyteren.integration.uci.java.v30.values
{
	[Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/VoicemailListEntryProperties;>;")]
	[Serializable]
	[Modifiers(Modifiers.Public | Modifiers.Super | Modifiers.Enum | Modifiers.Final)]
	public sealed class VoicemailListEntryProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Backing field for the id property; assigned only in the static constructor, like the
		/// other ten constants.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListEntryProperties _id;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListEntryProperties _mailboxId;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListEntryProperties _mailboxName;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListEntryProperties _folder;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListEntryProperties _calledNumber;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListEntryProperties _callerNumber;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListEntryProperties _callDescription;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListEntryProperties _startTime;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListEntryProperties _duration;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListEntryProperties _groupId;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListEntryProperties _callerJabberId;

		/// <summary>
		/// Cached array of all constants in ordinal order; values() hands out copies, never this
		/// array itself.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static VoicemailListEntryProperties[] enumValues;

		/// <summary>
		/// Default sort direction stored with each constant; only startTime is DESCENDING, all the
		/// others are ASCENDING.
		/// </summary>
		private OrderDirection defaultOrderDirection;

		[Signature("Ljava/lang/Class<*>;")]
		private Class type;

		[SpecialName]
		public static void __clinit()
		{
		}

		[Signature("(Lde/cyteren/integration/uci/java/v30/values/OrderDirection;Ljava/lang/Class<*>;)V")]
		[MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic, 0, 0 })]
		[LineNumberTable(new byte[] { 32, 106, 103, 104 })]
		private VoicemailListEntryProperties(string name, int ordinal, OrderDirection direction, Class valueType)
			: base(name, ordinal)
		{
			defaultOrderDirection = direction;
			type = valueType;
			GC.KeepAlive(this);
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable((ushort)19)]
		private static VoicemailListEntryProperties[] __values()
		{
			return new VoicemailListEntryProperties[11]
			{
				_id,
				_mailboxId,
				_mailboxName,
				_folder,
				_calledNumber,
				_callerNumber,
				_callDescription,
				_startTime,
				_duration,
				_groupId,
				_callerJabberId
			};
		}

		[LineNumberTable((ushort)19)]
		public static VoicemailListEntryProperties[] values()
		{
			return (VoicemailListEntryProperties[])enumValues.Clone();
		}

		[MethodParameters(new Modifiers[] { Modifiers.Mandated })]
		[LineNumberTable((ushort)19)]
		public static VoicemailListEntryProperties valueOf(string name)
		{
			return (VoicemailListEntryProperties)global::java.lang.Enum.valueOf((Class)ClassLiteral<VoicemailListEntryProperties>.Value, name);
		}

		public OrderDirection getDefaultOrderDirection()
		{
			return defaultOrderDirection;
		}

		[Signature("()Ljava/lang/Class<*>;")]
		public Class getType()
		{
			return type;
		}

		[LineNumberTable(new byte[]
		{
			159, 165, 250, 69, 250, 69, 250, 70, 250, 69,
			250, 69, 250, 69, 250, 70, 250, 69, 250, 70,
			251, 69, 251, 7
		})]
		static VoicemailListEntryProperties()
		{
			// Each constant gets the ordinal of its position, 0 through 10; these ordinals must
			// stay equal to the __Enum values and to the order used in __values.
			_id = new VoicemailListEntryProperties("id", 0, OrderDirection.ASCENDING, ClassLiteral<string>.Value);
			_mailboxId = new VoicemailListEntryProperties("mailboxId", 1, OrderDirection.ASCENDING, ClassLiteral<string>.Value);
			_mailboxName = new VoicemailListEntryProperties("mailboxName", 2, OrderDirection.ASCENDING, ClassLiteral<string>.Value);
			_folder = new VoicemailListEntryProperties("folder", 3, OrderDirection.ASCENDING, ClassLiteral<string>.Value);
			_calledNumber = new VoicemailListEntryProperties("calledNumber", 4, OrderDirection.ASCENDING, ClassLiteral<string>.Value);
			_callerNumber = new VoicemailListEntryProperties("callerNumber", 5, OrderDirection.ASCENDING, ClassLiteral<string>.Value);
			_callDescription = new VoicemailListEntryProperties("callDescription", 6, OrderDirection.ASCENDING, ClassLiteral<string>.Value);
			// startTime is the one constant created with DESCENDING and the only one whose value
			// class is Date.
			_startTime = new VoicemailListEntryProperties("startTime", 7, OrderDirection.DESCENDING, ClassLiteral<Date>.Value);
			_duration = new VoicemailListEntryProperties("duration", 8, OrderDirection.ASCENDING, ClassLiteral<Integer>.Value);
			_groupId = new VoicemailListEntryProperties("groupId", 9, OrderDirection.ASCENDING, ClassLiteral<string>.Value);
			_callerJabberId = new VoicemailListEntryProperties("callerJabberId", 10, OrderDirection.ASCENDING, ClassLiteral<string>.Value);
			// Built last so that no slot of the cached array is null.
			enumValues = __values();
		}

		/// <summary>
		/// Read-only .NET view of the constant; the getter is hidden from Java, which sees the
		/// field instead.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListEntryProperties id
		{
			[HideFromJava]
			get
			{
				return _id;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListEntryProperties mailboxId
		{
			[HideFromJava]
			get
			{
				return _mailboxId;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListEntryProperties mailboxName
		{
			[HideFromJava]
			get
			{
				return _mailboxName;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListEntryProperties folder
		{
			[HideFromJava]
			get
			{
				return _folder;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListEntryProperties calledNumber
		{
			[HideFromJava]
			get
			{
				return _calledNumber;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListEntryProperties callerNumber
		{
			[HideFromJava]
			get
			{
				return _callerNumber;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListEntryProperties callDescription
		{
			[HideFromJava]
			get
			{
				return _callDescription;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListEntryProperties startTime
		{
			[HideFromJava]
			get
			{
				return _startTime;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListEntryProperties duration
		{
			[HideFromJava]
			get
			{
				return _duration;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListEntryProperties groupId
		{
			[HideFromJava]
			get
			{
				return _groupId;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListEntryProperties callerJabberId
		{
			[HideFromJava]
			get
			{
				return _callerJabberId;
			}
		}

		/// <summary>
		/// Plain .NET enum whose values equal the ordinals above, e.g. startTime = 7 matches
		/// ordinal 7.
		/// </summary>
		[Serializable]
		[HideFromJava]
		public enum __Enum
		{
			id = 0,
			mailboxId = 1,
			mailboxName = 2,
			folder = 3,
			calledNumber = 4,
			callerNumber = 5,
			callDescription = 6,
			startTime = 7,
			duration = 8,
			groupId = 9,
			callerJabberId = 10
		}
	}
}
