/*
 * Defines eight named keys for listing monitor entries as java.lang.Enum constants, each tied to
 * the Java class its value is expected to have, so Java and .NET code share the same instances.
 * The static constructor creates the eight instances in ordinal order and only then snapshots them
 * into allValues. values() copies that array and valueOf resolves against it by name. getType
 * reports the recorded value class, while the nested __Enum and the static properties give .NET
 * callers numeric and named access to the same constants.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace de.cyteren.integration.uci.java.v30.values
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/MonitorListProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[Serializable]
	public sealed class MonitorListProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Stored as an internal field; the Modifiers attribute presents it to Java as a public
		/// static final enum constant, and .NET code outside the assembly reaches it through the
		/// matching property below.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static MonitorListProperties _startBefore;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static MonitorListProperties _startAfter;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static MonitorListProperties _orderProperty;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static MonitorListProperties _orderDirection;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static MonitorListProperties _countOffset;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static MonitorListProperties _countLimit;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static MonitorListProperties _totalCount;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static MonitorListProperties _entries;

		/// <summary>
		/// Value class recorded per constant at construction and returned by getType; the wildcard
		/// signature allows any class, and nothing in this class checks actual values against it.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;

		/// <summary>
		/// Constants in ordinal order, filled once by the static constructor; values() hands out
		/// clones, so callers cannot alter this shared array.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static MonitorListProperties[] allValues;

		/// <summary>
		/// Passes name and ordinal to java.lang.Enum, which uses them for name(), ordinal(),
		/// compareTo and valueOf; the ordinal must match the constant's position in createValues
		/// and its number in __Enum.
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
			16,
			106,
			103
		})]
		private MonitorListProperties(string name, int ordinal, global::java.lang.Class valueType)
			: base(name, ordinal)
		{
			type = valueType;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Reads the static fields at call time, so it must run after all eight are assigned or the
		/// array would hold nulls.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(21)]
		private static MonitorListProperties[] createValues()
		{
			return new MonitorListProperties[]
			{
				_startBefore,
				_startAfter,
				_orderProperty,
				_orderDirection,
				_countOffset,
				_countLimit,
				_totalCount,
				_entries
			};
		}

		[global::IKVM.Attributes.LineNumberTable(21)]
		public static MonitorListProperties[] values()
		{
			// Returns a shallow copy, so a caller that sets index 0 of the result to null leaves
			// later calls unaffected; each call allocates a fresh eight-element array.
			return (MonitorListProperties[])allValues.Clone();
		}

		[global::IKVM.Attributes.LineNumberTable(21)]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[]
		{
			Modifiers.Mandated
		})]
		public static MonitorListProperties valueOf(string name)
		{
			// Lookup uses the exact, case-sensitive name given to the constructor: "countLimit"
			// yields that constant, while "CountLimit" or an unknown name makes
			// java.lang.Enum.valueOf throw IllegalArgumentException, and null throws
			// NullPointerException.
			return (MonitorListProperties)global::java.lang.Enum.valueOf(ClassLiteral<MonitorListProperties>.Value, name);
		}

		/// <summary>
		/// Lets a caller check or convert a raw value before using it under this key; for example,
		/// countOffset reports java.lang.Integer and startBefore reports java.util.Date.
		/// </summary>
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return type;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			165,
			181,
			245,
			70,
			245,
			70,
			245,
			70,
			245,
			70,
			245,
			70,
			245,
			70,
			245,
			23
		})]
		static MonitorListProperties()
		{
			_startBefore = new MonitorListProperties("startBefore", 0, ClassLiteral<global::java.util.Date>.Value);
			_startAfter = new MonitorListProperties("startAfter", 1, ClassLiteral<global::java.util.Date>.Value);
			_orderProperty = new MonitorListProperties("orderProperty", 2, ClassLiteral<global::java.lang.String>.Value);
			_orderDirection = new MonitorListProperties("orderDirection", 3, ClassLiteral<global::java.lang.String>.Value);
			// countOffset, countLimit and totalCount all record java.lang.Integer, so a caller
			// converting by getType treats the three alike.
			_countOffset = new MonitorListProperties("countOffset", 4, ClassLiteral<global::java.lang.Integer>.Value);
			_countLimit = new MonitorListProperties("countLimit", 5, ClassLiteral<global::java.lang.Integer>.Value);
			_totalCount = new MonitorListProperties("totalCount", 6, ClassLiteral<global::java.lang.Integer>.Value);
			// Records the raw java.util.List class, so getType says nothing about the type of the
			// list's elements.
			_entries = new MonitorListProperties("entries", 7, ClassLiteral<global::java.util.List>.Value);
			// Must stay last, because creating the array earlier would capture nulls for constants
			// not yet assigned.
			allValues = createValues();
		}

		/// <summary>
		/// .NET enum mirroring the Java constants by number and hidden from Java. Each value must
		/// equal the constructor ordinal (for example, countOffset = 4 matches ordinal 4), or
		/// converting between the two views would pick the wrong constant.
		/// </summary>
		[Serializable]
		[IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			startBefore = 0,
			startAfter = 1,
			orderProperty = 2,
			orderDirection = 3,
			countOffset = 4,
			countLimit = 5,
			totalCount = 6,
			entries = 7
		}

		/// <summary>
		/// Read-only .NET access to the shared instance; the getter is hidden from Java, which sees
		/// the constant as a field instead.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static MonitorListProperties startBefore
		{
			[HideFromJava]
			get
			{
				return MonitorListProperties._startBefore;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static MonitorListProperties startAfter
		{
			[HideFromJava]
			get
			{
				return MonitorListProperties._startAfter;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static MonitorListProperties orderProperty
		{
			[HideFromJava]
			get
			{
				return MonitorListProperties._orderProperty;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static MonitorListProperties orderDirection
		{
			[HideFromJava]
			get
			{
				return MonitorListProperties._orderDirection;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static MonitorListProperties countOffset
		{
			[HideFromJava]
			get
			{
				return MonitorListProperties._countOffset;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static MonitorListProperties countLimit
		{
			[HideFromJava]
			get
			{
				return MonitorListProperties._countLimit;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static MonitorListProperties totalCount
		{
			[HideFromJava]
			get
			{
				return MonitorListProperties._totalCount;
			}
		}

		/// <summary>
		/// Returns the same instance held in _entries, so a reference comparison with the result of
		/// valueOf("entries") succeeds.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static MonitorListProperties entries
		{
			[HideFromJava]
			get
			{
				return MonitorListProperties._entries;
			}
		}
	}
}
