/*
 * Enumerates ten named voicemail list properties as a Java-style enum, each constant holding only
 * the Java class of its value. startBefore and startAfter are Date, the restriction and ordering
 * properties are String, the three counts are Integer and entries is a raw List. The static
 * constructor builds the constants in ordinal order and caches them in enumValues; values() copies
 * that cache and valueOf finds a constant by its name. Read-only properties and __Enum expose the
 * same constants and ordinals to .NET callers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace de.cyteren.integration.uci.java.v30.values
{
	[Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/VoicemailListProperties;>;")]
	[Serializable]
	[Modifiers(Modifiers.Public | Modifiers.Super | Modifiers.Enum | Modifiers.Final)]
	public sealed class VoicemailListProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Backing field for the startBefore property; like the other nine, it is assigned only in
		/// the static constructor.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListProperties _startBefore;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListProperties _startAfter;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListProperties _mailboxRestriction;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListProperties _folderRestriction;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListProperties _orderProperty;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListProperties _orderDirection;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListProperties _countOffset;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListProperties _countLimit;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListProperties _totalCount;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VoicemailListProperties _entries;

		/// <summary>
		/// Cached constants in ordinal order, copied by values() and never returned directly.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static VoicemailListProperties[] enumValues;

		[Signature("Ljava/lang/Class<*>;")]
		private Class type;

		[SpecialName]
		public static void __clinit()
		{
		}

		[Signature("(Ljava/lang/Class<*>;)V")]
		[MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic, 0 })]
		[LineNumberTable(new byte[] { 29, 106, 103 })]
		private VoicemailListProperties(string name, int ordinal, Class valueType)
			: base(name, ordinal)
		{
			type = valueType;
			GC.KeepAlive(this);
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable((ushort)21)]
		private static VoicemailListProperties[] __values()
		{
			return new VoicemailListProperties[10]
			{
				_startBefore,
				_startAfter,
				_mailboxRestriction,
				_folderRestriction,
				_orderProperty,
				_orderDirection,
				_countOffset,
				_countLimit,
				_totalCount,
				_entries
			};
		}

		[LineNumberTable((ushort)21)]
		public static VoicemailListProperties[] values()
		{
			return (VoicemailListProperties[])enumValues.Clone();
		}

		[MethodParameters(new Modifiers[] { Modifiers.Mandated })]
		[LineNumberTable((ushort)21)]
		public static VoicemailListProperties valueOf(string name)
		{
			return (VoicemailListProperties)global::java.lang.Enum.valueOf((Class)ClassLiteral<VoicemailListProperties>.Value, name);
		}

		[Signature("()Ljava/lang/Class<*>;")]
		public Class getType()
		{
			return type;
		}

		[LineNumberTable(new byte[]
		{
			159, 165, 181, 245, 70, 245, 71, 245, 70, 245,
			70, 245, 70, 245, 70, 245, 70, 245, 70, 246,
			10
		})]
		static VoicemailListProperties()
		{
			// Ordinals 0 to 9 follow creation order and must stay aligned with __values and
			// __Enum.
			_startBefore = new VoicemailListProperties("startBefore", 0, ClassLiteral<Date>.Value);
			_startAfter = new VoicemailListProperties("startAfter", 1, ClassLiteral<Date>.Value);
			_mailboxRestriction = new VoicemailListProperties("mailboxRestriction", 2, ClassLiteral<string>.Value);
			_folderRestriction = new VoicemailListProperties("folderRestriction", 3, ClassLiteral<string>.Value);
			_orderProperty = new VoicemailListProperties("orderProperty", 4, ClassLiteral<string>.Value);
			// orderDirection carries String as its value class, not the OrderDirection type.
			_orderDirection = new VoicemailListProperties("orderDirection", 5, ClassLiteral<string>.Value);
			_countOffset = new VoicemailListProperties("countOffset", 6, ClassLiteral<Integer>.Value);
			_countLimit = new VoicemailListProperties("countLimit", 7, ClassLiteral<Integer>.Value);
			_totalCount = new VoicemailListProperties("totalCount", 8, ClassLiteral<Integer>.Value);
			// entries is the only constant whose value class is a collection, the raw
			// java.util.List.
			_entries = new VoicemailListProperties("entries", 9, ClassLiteral<List>.Value);
			// Assigned last so the snapshot sees all ten constants.
			enumValues = __values();
		}

		/// <summary>
		/// Read-only .NET accessor over the internal field; Java code sees the field itself.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListProperties startBefore
		{
			[HideFromJava]
			get
			{
				return _startBefore;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListProperties startAfter
		{
			[HideFromJava]
			get
			{
				return _startAfter;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListProperties mailboxRestriction
		{
			[HideFromJava]
			get
			{
				return _mailboxRestriction;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListProperties folderRestriction
		{
			[HideFromJava]
			get
			{
				return _folderRestriction;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListProperties orderProperty
		{
			[HideFromJava]
			get
			{
				return _orderProperty;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListProperties orderDirection
		{
			[HideFromJava]
			get
			{
				return _orderDirection;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListProperties countOffset
		{
			[HideFromJava]
			get
			{
				return _countOffset;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListProperties countLimit
		{
			[HideFromJava]
			get
			{
				return _countLimit;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListProperties totalCount
		{
			[HideFromJava]
			get
			{
				return _totalCount;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static VoicemailListProperties entries
		{
			[HideFromJava]
			get
			{
				return _entries;
			}
		}

		[Serializable]
		[HideFromJava]
		public enum __Enum
		{
			startBefore = 0,
			startAfter = 1,
			mailboxRestriction = 2,
			folderRestriction = 3,
			orderProperty = 4,
			orderDirection = 5,
			countOffset = 6,
			countLimit = 7,
			totalCount = 8,
			entries = 9
		}
	}
}
