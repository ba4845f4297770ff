/*
 * Defines the two sort directions, ASCENDING and DESCENDING, as a java.lang.Enum subclass whose
 * instances Java and .NET code share; unlike the property-key enums beside it, its constants carry
 * no value class. The static constructor builds both instances with ordinals 0 and 1, then fills
 * allValues, which values() copies and valueOf searches by name.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace de.cyteren.integration.uci.java.v30.values
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/OrderDirection;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[Serializable]
	public sealed class OrderDirection : global::java.lang.Enum
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static OrderDirection _ASCENDING;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static OrderDirection _DESCENDING;

		/// <summary>
		/// Holds ASCENDING then DESCENDING, filled once after both constants exist; values()
		/// returns clones of it.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static OrderDirection[] allValues;

		/// <summary>
		/// Only name and ordinal go to java.lang.Enum; being private, the constructor leaves the
		/// two static instances as the only ones this class creates.
		/// </summary>
		[global::IKVM.Attributes.Signature("()V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[]
		{
			global::IKVM.Attributes.Modifiers.Synthetic,
			global::IKVM.Attributes.Modifiers.Synthetic
		})]
		[global::IKVM.Attributes.LineNumberTable(14)]
		private OrderDirection(string name, int ordinal)
			: base(name, ordinal)
		{
			GC.KeepAlive(this);
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(14)]
		private static OrderDirection[] createValues()
		{
			return new OrderDirection[]
			{
				_ASCENDING,
				_DESCENDING
			};
		}

		[global::IKVM.Attributes.LineNumberTable(14)]
		public static OrderDirection[] values()
		{
			// Gives a fresh two-element copy on each call, so writing into the returned array
			// leaves the shared list intact.
			return (OrderDirection[])allValues.Clone();
		}

		[global::IKVM.Attributes.LineNumberTable(14)]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[]
		{
			Modifiers.Mandated
		})]
		public static OrderDirection valueOf(string name)
		{
			// Matches the upper-case names exactly: "ASCENDING" resolves, while "ascending" makes
			// java.lang.Enum.valueOf throw IllegalArgumentException.
			return (OrderDirection)global::java.lang.Enum.valueOf(ClassLiteral<OrderDirection>.Value, name);
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			158,
			176,
			240,
			59
		})]
		static OrderDirection()
		{
			_ASCENDING = new OrderDirection("ASCENDING", 0);
			_DESCENDING = new OrderDirection("DESCENDING", 1);
			// Runs after both assignments, since createValues would otherwise place null into the
			// array.
			allValues = createValues();
		}

		/// <summary>
		/// Numeric mirror for .NET; ASCENDING = 0 and DESCENDING = 1 must stay equal to the
		/// ordinals passed above.
		/// </summary>
		[Serializable]
		[IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			ASCENDING = 0,
			DESCENDING = 1
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static OrderDirection ASCENDING
		{
			[HideFromJava]
			get
			{
				return OrderDirection._ASCENDING;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static OrderDirection DESCENDING
		{
			[HideFromJava]
			get
			{
				return OrderDirection._DESCENDING;
			}
		}
	}
}
