/*
 * Defines a closed set of eleven named keys for properties of a queued call as a Java-style enum
 * on IKVM's java.lang.Enum base. Each key is paired with the Java class associated with its value.
 * The static constructor creates every constant with its name, ordinal and class, then snapshots
 * them into a private array in ordinal order. values() hands out copies of that array, valueOf()
 * finds a constant by its exact name, and getType() returns the class paired with one constant.
 * The nested __Enum repeats the same names with the same integer ordinals for .NET code.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.values
{

	/// <summary>
	/// Sealed, with only a private constructor, so the constants built in the static constructor
	/// are the only instances this code creates, and they can be compared by reference.
	/// </summary>
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/UciQueueCallProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::System.Serializable]
	public sealed class UciQueueCallProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Each internal field below holds one constant and is assigned exactly once, in the static
		/// constructor. The same-named public property returns it, and its ordinal is its place in
		/// this sequence, starting at 0 for callId.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties callIdConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties callerNameConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties callerNumberConstant;

		/// <summary>
		/// The constant's name is the string "incommingTime" as spelled here, so valueOf and other
		/// name-based lookups match only that spelling.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties incommingTimeConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties connectedTimeConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties queueAccountIdConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties priorityConstant;

		/// <summary>
		/// Paired with the QueueCallState class in the static constructor, unlike the other keys,
		/// which use JDK classes.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties stateConstant;

		/// <summary>
		/// Paired with the raw java.util.List class, so getType tells nothing about what the list
		/// holds.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties agentsConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties callerLegUuidConstant;

		/// <summary>
		/// Last constant, with ordinal 10, so values() returns arrays of length 11.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties positionConstant;

		/// <summary>
		/// Class paired with this constant; it is set only by the constructor and returned
		/// unchanged by getType. The wildcard signature allows any class, for example
		/// java.util.Date for incommingTime and connectedTime.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;

		/// <summary>
		/// Shared snapshot of all constants in ordinal order, filled once at the end of the static
		/// constructor. It stays private, so callers only ever see copies from values().
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties[] valuesArray;

		/// <summary>
		/// Empty body. Because the type has an explicit static constructor, calling this forces
		/// that constructor to have finished, so every constant and valuesArray are assigned when
		/// it returns.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void ensureInitialized()
		{
		}

		/// <summary>
		/// Private, so only the static constructor creates instances. Name and ordinal go to
		/// java.lang.Enum, which reports them through name() and ordinal(), and type is stored for
		/// getType.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic, (global::IKVM.Attributes.Modifiers)0 })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 11, 106, 103 })]
		private UciQueueCallProperties(string name, int ordinal, global::java.lang.Class type)
			: base(name, ordinal)
		{
			this.type = type;
		}

		/// <summary>
		/// The order of this array literal fixes the order values() reports and matches ordinals 0
		/// to 10. Any constant not yet assigned when this runs would appear as null, so the static
		/// constructor calls this only after all eleven assignments.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(13)]
		private static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties[] createValues()
		{
			return new global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties[] { callIdConstant, callerNameConstant, callerNumberConstant, incommingTimeConstant, connectedTimeConstant, queueAccountIdConstant, priorityConstant, stateConstant, agentsConstant, callerLegUuidConstant, positionConstant };
		}

		/// <summary>
		/// Clone makes a shallow copy: a new array holding the same eleven constant objects.
		/// Writing into the returned array leaves valuesArray and later results unchanged.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(13)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties[])valuesArray.Clone();
		}

		/// <summary>
		/// Delegates to java.lang.Enum.valueOf with this enum's class, which matches the exact,
		/// case-sensitive name given to the constructor. valueOf("priority") returns the priority
		/// constant, valueOf("Priority") throws IllegalArgumentException, and a null name throws
		/// NullPointerException.
		/// </summary>
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { (global::IKVM.Attributes.Modifiers)(-32768) })]
		[global::IKVM.Attributes.LineNumberTable(13)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties valueOf(string @string)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties)global::java.lang.Enum.valueOf((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties>.Value, @string);
		}

		/// <summary>
		/// Returns a Class object, not a value of that class. For example queueAccountId, priority
		/// and position all return java.lang.Integer, so the class alone does not identify the key.
		/// </summary>
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return this.type;
		}

		/// <summary>
		/// Runs once, before any static member is used. Each constant gets its name, the ordinal
		/// matching its position in createValues and __Enum, and its class. valuesArray is built
		/// last so it sees every constant non-null.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 159, 213, 213, 213, 213, 213, 213, 213, 213, 213, 214, 246, 20 })]
		static UciQueueCallProperties()
		{
			callIdConstant = new global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties("callId", 0, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.util.UUID>.Value);
			callerNameConstant = new global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties("callerName", 1, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			callerNumberConstant = new global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties("callerNumber", 2, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			incommingTimeConstant = new global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties("incommingTime", 3, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.util.Date>.Value);
			connectedTimeConstant = new global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties("connectedTime", 4, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.util.Date>.Value);
			queueAccountIdConstant = new global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties("queueAccountId", 5, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
			priorityConstant = new global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties("priority", 6, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
			stateConstant = new global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties("state", 7, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.QueueCallState>.Value);
			agentsConstant = new global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties("agents", 8, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.util.List>.Value);
			// callerLegUuid is paired with java.lang.String rather than java.util.UUID as callId
			// is, so the two keys report different classes from getType.
			callerLegUuidConstant = new global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties("callerLegUuid", 9, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			positionConstant = new global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties("position", 10, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
			valuesArray = createValues();
		}

		/// <summary>
		/// Read-only .NET access to the constant, with the getter hidden from Java. This property
		/// and every one below return the matching internal field, the same instance that values()
		/// and valueOf yield.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties callId
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return callIdConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties callerName
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return callerNameConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties callerNumber
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return callerNumberConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties incommingTime
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return incommingTimeConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties connectedTime
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return connectedTimeConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties queueAccountId
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return queueAccountIdConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties priority
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return priorityConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties state
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return stateConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties agents
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return agentsConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties callerLegUuid
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return callerLegUuidConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.UciQueueCallProperties position
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return positionConstant;
			}
		}

		/// <summary>
		/// Plain .NET enum whose integer values equal the ordinals of the like-named constants,
		/// from callId = 0 to position = 10. A constant added or reordered in the static
		/// constructor without the same change here makes the two disagree.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum : int
		{
			/// <summary>
			/// Holds ordinals only; the class each key is paired with exists only on the constants,
			/// through getType.
			/// </summary>
			callId = 0,
			callerName = 1,
			callerNumber = 2,
			incommingTime = 3,
			connectedTime = 4,
			queueAccountId = 5,
			priority = 6,
			state = 7,
			agents = 8,
			callerLegUuid = 9,
			position = 10,
		}
	}
}
