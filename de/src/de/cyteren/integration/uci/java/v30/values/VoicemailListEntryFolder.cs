/*
 * Defines the three voicemail folder names INBOX, Private and Old as a Java-style enum on IKVM's
 * java.lang.Enum base, with no extra per-constant data. The static constructor creates the
 * constants and then snapshots them into a private array that values() copies out. valueOf()
 * resolves a constant by its exact name, and the nested __Enum repeats the names with matching
 * integer ordinals for .NET code.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.values
{

	/// <summary>
	/// Sealed, with only a private constructor, so these three constants are the only instances
	/// this code creates.
	/// </summary>
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/VoicemailListEntryFolder;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::System.Serializable]
	public sealed class VoicemailListEntryFolder : global::java.lang.Enum
	{
		/// <summary>
		/// Internal fields hold the constants; each is assigned once in the static constructor and
		/// returned by the same-named property.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder inboxConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder privateConstant;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder oldConstant;

		/// <summary>
		/// Ordinal-ordered snapshot built last in the static constructor; values() clones it, so
		/// the shared array itself is never handed out.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder[] valuesArray;

		/// <summary>
		/// Empty body; calling it forces the static constructor to have run, so the constants exist
		/// afterwards.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void ensureInitialized()
		{
		}

		/// <summary>
		/// Takes only name and ordinal, which java.lang.Enum stores; these constants carry no class
		/// or other field.
		/// </summary>
		[global::IKVM.Attributes.Signature("()V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic })]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private VoicemailListEntryFolder(string name, int ordinal)
			: base(name, ordinal)
		{
		}

		/// <summary>
		/// The order here, INBOX, Private, Old, equals ordinals 0, 1, 2 and the order values()
		/// reports.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(15)]
		private static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder[] createValues()
		{
			return new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder[] { inboxConstant, privateConstant, oldConstant };
		}

		/// <summary>
		/// Shallow copy: a new array holding the same three objects.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder[] values()
		{
			return (global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder[])valuesArray.Clone();
		}

		/// <summary>
		/// Case-sensitive match on the names used in the static constructor, which mix case.
		/// valueOf("INBOX") and valueOf("Old") succeed, but valueOf("Inbox") or valueOf("OLD")
		/// throw IllegalArgumentException, and null throws NullPointerException.
		/// </summary>
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { (global::IKVM.Attributes.Modifiers)(-32768) })]
		[global::IKVM.Attributes.LineNumberTable(15)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder valueOf(string @string)
		{
			return (global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder)global::java.lang.Enum.valueOf((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder>.Value, @string);
		}

		/// <summary>
		/// Assigns the three constants before building valuesArray, so the array contains no nulls.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 159, 176, 176, 240, 56 })]
		static VoicemailListEntryFolder()
		{
			inboxConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder("INBOX", 0);
			privateConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder("Private", 1);
			oldConstant = new global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder("Old", 2);
			valuesArray = createValues();
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder INBOX
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return inboxConstant;
			}
		}

		/// <summary>
		/// The .NET property keeps the constant's name Private and returns the same instance as
		/// valueOf("Private").
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder Private
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return privateConstant;
			}
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.VoicemailListEntryFolder Old
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return oldConstant;
			}
		}

		/// <summary>
		/// Integer values equal the ordinals of the like-named constants; both have to stay in the
		/// same order.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum : int
		{
			INBOX = 0,
			Private = 1,
			Old = 2,
		}
	}
}
