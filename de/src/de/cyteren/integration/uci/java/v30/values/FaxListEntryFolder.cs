/*
 * Defines four fax list folders, NEW, OLD, PRIVATE and SENT, as a Java-style enum with ordinals 0
 * to 3. The static constructor creates the constants, then builds the private array that values()
 * copies. valueOf looks a constant up by exact name, and properties plus __Enum expose the folders
 * to .NET callers.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;

	[Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FaxListEntryFolder;>;")]
	[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
	[Serializable]
	public sealed class FaxListEntryFolder : global::java.lang.Enum
	{
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FaxListEntryFolder newConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FaxListEntryFolder oldConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FaxListEntryFolder privateConstant;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static FaxListEntryFolder sentConstant;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static FaxListEntryFolder[] valuesArray;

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
		[LineNumberTable(15)]
		private FaxListEntryFolder(string a, int b) : base(a, b)
		{
			GC.KeepAlive(this);
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(15)]
		private static FaxListEntryFolder[] createValues()
		{
			// Must run after the four fields are assigned, or it would collect nulls. The order
			// matches ordinals 0 to 3.
			return new FaxListEntryFolder[]
			{
				newConstant,
				oldConstant,
				privateConstant,
				sentConstant
			};
		}

		[LineNumberTable(15)]
		public static FaxListEntryFolder[] values()
		{
			// Returns a fresh copy each time, so changes to it never reach valuesArray.
			return (FaxListEntryFolder[])valuesArray.Clone();
		}

		[MethodParameters(new Modifiers[]
		{
			Modifiers.Mandated
		})]
		[LineNumberTable(15)]
		public static FaxListEntryFolder valueOf(string a)
		{
			// Case-sensitive: "SENT" gives sentConstant, while "sent" throws
			// IllegalArgumentException and null throws NullPointerException.
			return (FaxListEntryFolder)global::java.lang.Enum.valueOf(ClassLiteral<FaxListEntryFolder>.Value, a);
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FaxListEntryFolder NEW
		{
			// Hidden from Java, where the static field is the public constant itself.
			[HideFromJava]
			get
			{
				return newConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FaxListEntryFolder OLD
		{
			[HideFromJava]
			get
			{
				return oldConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FaxListEntryFolder PRIVATE
		{
			[HideFromJava]
			get
			{
				return privateConstant;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static FaxListEntryFolder SENT
		{
			[HideFromJava]
			get
			{
				return sentConstant;
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 159, 176, 176, 176, 240, 53
		})]
		static FaxListEntryFolder()
		{
			newConstant = new FaxListEntryFolder("NEW", 0);
			oldConstant = new FaxListEntryFolder("OLD", 1);
			privateConstant = new FaxListEntryFolder("PRIVATE", 2);
			sentConstant = new FaxListEntryFolder("SENT", 3);
			// Last step, because createValues reads the four constants created just above.
			valuesArray = createValues();
		}

		/// <summary>
		/// Mirrors the four folders in the same order, so default numbering matches the ordinals.
		/// For example, SENT is 3 in both.
		/// </summary>
		[Serializable]
		[HideFromJava]
		public enum __Enum
		{NEW,
		OLD,
		PRIVATE,
		SENT}
	}
}
