/*
 * Defines six named states that carry nothing but a name and an ordinal, from INVALID at 0 to
 * QUEUE_PAUSE at 5. The static constructor creates them in that order and stores them in
 * allValues. values() returns copies of that array, and valueOf finds a state by its exact name.
 * java.lang.Enum's compareTo orders states by ordinal, so moving a constant changes comparisons,
 * values() order and the numbers in __Enum.
 */
using IKVM.Attributes;

namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Every instance is one of the six states created in the static constructor. Identity
	/// comparison is enough to tell them apart.
	/// </summary>
	[IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FunctionKeyState;>;")]
	[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Enum | Modifiers.Super)]
	[System.Serializable]
	public sealed class FunctionKeyState : global::java.lang.Enum
	{
		/// <summary>
		/// Each field holds one state. It is assigned once in the static constructor and exposed
		/// through the property of the same name.
		/// </summary>
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyState __INVALID;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyState __UNAVAILABLE;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyState __INACTIVE;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyState __FLASHY;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyState __ACTIVE;
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FunctionKeyState __QUEUE_PAUSE;

		/// <summary>
		/// Holds the six states in ordinal order. It is filled after all of them exist.
		/// </summary>
		[IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static FunctionKeyState[] allValues;
		
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void clinit()
		{
		}
		
		/// <summary>
		/// Unlike the property enums, these states carry no paired class. Only the name and ordinal
		/// passed to java.lang.Enum are stored.
		/// </summary>
		[IKVM.Attributes.Signature("()V")]
		[IKVM.Attributes.MethodParameters(new Modifiers[]{ Modifiers.Synthetic, Modifiers.Synthetic})]
		[IKVM.Attributes.LineNumberTable(16)]
		private FunctionKeyState(string enumName, int enumOrdinal) : base(enumName, enumOrdinal)
		{
			System.GC.KeepAlive(this);
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
		[IKVM.Attributes.LineNumberTable(16)]
		private static FunctionKeyState[] createValues()
		{
			// The array order must stay INVALID, UNAVAILABLE, INACTIVE, FLASHY, ACTIVE,
			// QUEUE_PAUSE to match ordinals 0 to 5.
			return new FunctionKeyState[]{ __INVALID, __UNAVAILABLE, __INACTIVE, __FLASHY, __ACTIVE, __QUEUE_PAUSE};
		}
		
		[IKVM.Attributes.LineNumberTable(16)]
		public static FunctionKeyState[] values()
		{
			// Hands out a clone, so writing to the result cannot disturb allValues.
			return (FunctionKeyState[])FunctionKeyState.allValues.Clone();
		}
		
		[IKVM.Attributes.MethodParameters(new Modifiers[]{ Modifiers.Mandated})]
		[IKVM.Attributes.LineNumberTable(16)]
		public static FunctionKeyState valueOf(string name)
		{
			// Names are case-sensitive. "ACTIVE" returns ordinal 4, while "active" makes
			// java.lang.Enum.valueOf throw IllegalArgumentException.
			return (FunctionKeyState)global::java.lang.Enum.valueOf(IKVM.Runtime.ClassLiteral<FunctionKeyState>.Value, name);
		}

		/// <summary>
		/// Assigns ordinals 0 to 5 in declaration order, then builds allValues. Building allValues
		/// last matters, because createValues reads every field.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 163, 240, 70, 240, 69, 240, 69, 240, 69, 240, 69, 240, 33})]
		static FunctionKeyState()
		{
			__INVALID = new FunctionKeyState("INVALID", 0);
			__UNAVAILABLE = new FunctionKeyState("UNAVAILABLE", 1);
			__INACTIVE = new FunctionKeyState("INACTIVE", 2);
			__FLASHY = new FunctionKeyState("FLASHY", 3);
			__ACTIVE = new FunctionKeyState("ACTIVE", 4);
			__QUEUE_PAUSE = new FunctionKeyState("QUEUE_PAUSE", 5);
			// Runs after all six states are assigned, so the snapshot holds no nulls.
			allValues = createValues();
		}
		
		/// <summary>
		/// Each property returns the shared instance stored in its backing field.
		/// </summary>
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyState INVALID
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __INVALID;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyState UNAVAILABLE
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __UNAVAILABLE;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyState INACTIVE
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __INACTIVE;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyState FLASHY
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __FLASHY;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyState ACTIVE
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __ACTIVE;
			}
		}
		
		[IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FunctionKeyState QUEUE_PAUSE
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return __QUEUE_PAUSE;
			}
		}
		
		/// <summary>
		/// The implicit numbers 0 to 5 follow the same order as the states, so each equals the
		/// matching ordinal. For example, QUEUE_PAUSE = 5.
		/// </summary>
		[System.Serializable]
		[IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			INVALID,
			UNAVAILABLE,
			INACTIVE,
			FLASHY,
			ACTIVE,
			QUEUE_PAUSE,
		}
	}
}
