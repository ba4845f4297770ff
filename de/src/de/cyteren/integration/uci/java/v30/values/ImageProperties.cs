/*
 * Defines a Java-style enum of three image property keys, data, mimeType and hash, with ordinals 0
 * to 2. Each constant carries only its name and ordinal. The static constructor builds each
 * constant once and then copies them, in declaration order, into a private array that values()
 * clones. valueOf resolves a name through java.lang.Enum. The static properties hand C# callers
 * the same shared instances held in the internal fields.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;


namespace de.cyteren.integration.uci.java.v30.values;

[Serializable]
[Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/ImageProperties;>;")]
[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
public sealed class ImageProperties : global::java.lang.Enum
{
	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static ImageProperties dataConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static ImageProperties mimeTypeConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static ImageProperties hashConstant;

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
	private static ImageProperties[] allValues;

	[Signature("()V")]
	[MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic })]
	[LineNumberTable(19)]
	private ImageProperties(string name, int ordinal)
		: base(name, ordinal)
	{
		GC.KeepAlive(this);
	}

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
	[LineNumberTable(19)]
	private static ImageProperties[] createValues()
	{
		// Reads the three constant fields, so it has to run after the static constructor assigns
		// them; run earlier, it would fill the array with nulls.
		return new ImageProperties[3] { dataConstant, mimeTypeConstant, hashConstant };
	}

	[LineNumberTable(19)]
	public static ImageProperties[] values()
	{
		// Returns a copy, so a caller that writes into the array cannot reorder or replace the
		// shared list; for example values()[2] is hash.
		return (ImageProperties[])allValues.Clone();
	}

	[MethodParameters(new Modifiers[] { Modifiers.Mandated })]
	[LineNumberTable(19)]
	public static ImageProperties valueOf(string name)
	{
		// Matching is by exact constant name: valueOf("mimeType") returns the constant with
		// ordinal 1, and an unknown or differently cased name makes java.lang.Enum.valueOf throw
		// IllegalArgumentException.
		return (ImageProperties)global::java.lang.Enum.valueOf((Class)ClassLiteral<ImageProperties>.Value, name);
	}

	[LineNumberTable(new byte[]
	{
		159,
		163,
		176,
		176,
		240,
		56
	})]
	static ImageProperties()
	{
		// Each name string is what name() and valueOf use, and each ordinal sets compareTo order;
		// the ordinals 0, 1, 2 match the array order in createValues.
		dataConstant = new ImageProperties("data", 0);
		mimeTypeConstant = new ImageProperties("mimeType", 1);
		hashConstant = new ImageProperties("hash", 2);
		allValues = createValues();
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static ImageProperties data
	{
		[HideFromJava]
		get { return dataConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static ImageProperties mimeType
	{
		[HideFromJava]
		get { return mimeTypeConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static ImageProperties hash
	{
		[HideFromJava]
		get { return hashConstant; }
	}
}
