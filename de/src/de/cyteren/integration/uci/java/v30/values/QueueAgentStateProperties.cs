/*
 * Names ten properties of a queue agent's state as java.lang.Enum constants, each tied to the Java
 * class its value is expected to have. Integer is used for the two account identifiers, Boolean
 * for the three flags, and String for name, chat presence, presence message, avatar hash and
 * telephony state. The static constructor creates the ten instances in ordinal order 0 to 9, then
 * snapshots them into allValues, which values() copies and valueOf resolves by name. getType
 * exposes the recorded class, while __Enum and the static properties give .NET code numeric and
 * named access to the same instances.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Sealed and built only through a private constructor, so the ten static instances are the
	/// only ones this class creates and can be compared by reference.
	/// </summary>
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/QueueAgentStateProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[Serializable]
	public sealed class QueueAgentStateProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Internal storage for the constant; Java sees it through the Modifiers attribute as a
		/// public static final enum constant, and .NET code outside the assembly uses the accountId
		/// property.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static QueueAgentStateProperties _accountId;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static QueueAgentStateProperties _name;

		/// <summary>
		/// A separate constant from accountId with ordinal 2, though it records the same Integer
		/// value class.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static QueueAgentStateProperties _qAccountId;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static QueueAgentStateProperties _loggedIn;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static QueueAgentStateProperties _doNotDisturbSetting;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static QueueAgentStateProperties _redirectAlwaysActive;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static QueueAgentStateProperties _chatPresence;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static QueueAgentStateProperties _chatPresenceMessage;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static QueueAgentStateProperties _avatarHash;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static QueueAgentStateProperties _telephonyState;

		/// <summary>
		/// Value class recorded per constant; getType returns it unchanged, and nothing in this
		/// class checks actual values against it.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;

		/// <summary>
		/// The ten constants in ordinal order, filled once by the static constructor and never
		/// handed out directly by this class.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static QueueAgentStateProperties[] allValues;

		/// <summary>
		/// Hands name and ordinal to java.lang.Enum, which uses them for name(), ordinal(),
		/// compareTo and valueOf; an ordinal out of step with createValues or __Enum would make
		/// those views disagree.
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
			0,
			106,
			103
		})]
		private QueueAgentStateProperties(string name, int ordinal, global::java.lang.Class valueType)
			: base(name, ordinal)
		{
			type = valueType;
			GC.KeepAlive(this);
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(11)]
		private static QueueAgentStateProperties[] createValues()
		{
			// The order of this array is the order values() returns and must match the ordinals,
			// from accountId at 0 through telephonyState at 9.
			return new QueueAgentStateProperties[]
			{
				_accountId,
				_name,
				_qAccountId,
				_loggedIn,
				_doNotDisturbSetting,
				_redirectAlwaysActive,
				_chatPresence,
				_chatPresenceMessage,
				_avatarHash,
				_telephonyState
			};
		}

		[global::IKVM.Attributes.LineNumberTable(11)]
		public static QueueAgentStateProperties[] values()
		{
			// Clones on each call, so a caller sorting or overwriting the returned ten-element
			// array leaves later results unchanged.
			return (QueueAgentStateProperties[])allValues.Clone();
		}

		[global::IKVM.Attributes.LineNumberTable(11)]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[]
		{
			Modifiers.Mandated
		})]
		public static QueueAgentStateProperties valueOf(string name)
		{
			// Names must match exactly, as in "doNotDisturbSetting"; "telephonystate" or an
			// unknown name makes java.lang.Enum.valueOf throw IllegalArgumentException, and null
			// throws NullPointerException.
			return (QueueAgentStateProperties)global::java.lang.Enum.valueOf(ClassLiteral<QueueAgentStateProperties>.Value, name);
		}

		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			// For example, loggedIn returns java.lang.Boolean and accountId returns
			// java.lang.Integer, so a caller can convert a raw value before storing it under that
			// key.
			return type;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			154,
			149,
			149,
			181,
			181,
			181,
			245,
			70,
			181,
			245,
			70,
			245,
			70,
			246,
			29
		})]
		static QueueAgentStateProperties()
		{
			_accountId = new QueueAgentStateProperties("accountId", 0, ClassLiteral<global::java.lang.Integer>.Value);
			_name = new QueueAgentStateProperties("name", 1, ClassLiteral<global::java.lang.String>.Value);
			_qAccountId = new QueueAgentStateProperties("qAccountId", 2, ClassLiteral<global::java.lang.Integer>.Value);
			// The three Boolean-valued constants sit together at ordinals 3 to 5.
			_loggedIn = new QueueAgentStateProperties("loggedIn", 3, ClassLiteral<global::java.lang.Boolean>.Value);
			_doNotDisturbSetting = new QueueAgentStateProperties("doNotDisturbSetting", 4, ClassLiteral<global::java.lang.Boolean>.Value);
			_redirectAlwaysActive = new QueueAgentStateProperties("redirectAlwaysActive", 5, ClassLiteral<global::java.lang.Boolean>.Value);
			// From here through ordinal 9 every constant records java.lang.String, including
			// telephonyState, so its value is carried as text.
			_chatPresence = new QueueAgentStateProperties("chatPresence", 6, ClassLiteral<global::java.lang.String>.Value);
			_chatPresenceMessage = new QueueAgentStateProperties("chatPresenceMessage", 7, ClassLiteral<global::java.lang.String>.Value);
			_avatarHash = new QueueAgentStateProperties("avatarHash", 8, ClassLiteral<global::java.lang.String>.Value);
			_telephonyState = new QueueAgentStateProperties("telephonyState", 9, ClassLiteral<global::java.lang.String>.Value);
			// Kept after all ten assignments, since createValues reads the fields and would
			// otherwise capture nulls.
			allValues = createValues();
		}

		/// <summary>
		/// .NET mirror of the ordinals, hidden from Java; each number must equal the constructor
		/// ordinal, as with avatarHash = 8.
		/// </summary>
		[Serializable]
		[IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			accountId = 0,
			name = 1,
			qAccountId = 2,
			loggedIn = 3,
			doNotDisturbSetting = 4,
			redirectAlwaysActive = 5,
			chatPresence = 6,
			chatPresenceMessage = 7,
			avatarHash = 8,
			telephonyState = 9
		}

		/// <summary>
		/// Getter hidden from Java, which reads the constant as a field; .NET callers get the same
		/// instance as _accountId.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static QueueAgentStateProperties accountId
		{
			[HideFromJava]
			get
			{
				return QueueAgentStateProperties._accountId;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static QueueAgentStateProperties name
		{
			[HideFromJava]
			get
			{
				return QueueAgentStateProperties._name;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static QueueAgentStateProperties qAccountId
		{
			[HideFromJava]
			get
			{
				return QueueAgentStateProperties._qAccountId;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static QueueAgentStateProperties loggedIn
		{
			[HideFromJava]
			get
			{
				return QueueAgentStateProperties._loggedIn;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static QueueAgentStateProperties doNotDisturbSetting
		{
			[HideFromJava]
			get
			{
				return QueueAgentStateProperties._doNotDisturbSetting;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static QueueAgentStateProperties redirectAlwaysActive
		{
			[HideFromJava]
			get
			{
				return QueueAgentStateProperties._redirectAlwaysActive;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static QueueAgentStateProperties chatPresence
		{
			[HideFromJava]
			get
			{
				return QueueAgentStateProperties._chatPresence;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static QueueAgentStateProperties chatPresenceMessage
		{
			[HideFromJava]
			get
			{
				return QueueAgentStateProperties._chatPresenceMessage;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static QueueAgentStateProperties avatarHash
		{
			[HideFromJava]
			get
			{
				return QueueAgentStateProperties._avatarHash;
			}
		}

		/// <summary>
		/// Last of the ten accessors; it returns the instance created with ordinal 9, which is also
		/// the final element of values().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static QueueAgentStateProperties telephonyState
		{
			[HideFromJava]
			get
			{
				return QueueAgentStateProperties._telephonyState;
			}
		}
	}
}
