/*
 * Defines a Java-style enum of three internal number block keys, prefix, internalNumberRangeStart
 * and internalNumberRangeEnd, each paired with the Java class of its value. The static constructor
 * creates the constants in ordinal order and only then copies them into the private array behind
 * values(). Callers find a key by name with valueOf or through the static properties, then ask
 * getType for the expected value class. Every key here, the range bounds included, maps to
 * java.lang.String.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;


namespace de.cyteren.integration.uci.java.v30.values;

[Serializable]
[Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/InternalNumberBlockProperties;>;")]
[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
public sealed class InternalNumberBlockProperties : global::java.lang.Enum
{
	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static InternalNumberBlockProperties prefixConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static InternalNumberBlockProperties internalNumberRangeStartConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static InternalNumberBlockProperties internalNumberRangeEndConstant;

	/// <summary>
	/// Set once in the constructor and not reassigned anywhere in this class; getType returns it
	/// unchanged.
	/// </summary>
	[Signature("Ljava/lang/Class<*>;")]
	private Class type;

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
	private static InternalNumberBlockProperties[] allValues;

	[Signature("(Ljava/lang/Class<*>;)V")]
	[MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic, 0 })]
	[LineNumberTable(new byte[]
	{
		159,
		159,
		106,
		103
	})]
	private InternalNumberBlockProperties(string name, int ordinal, Class valueType)
		: base(name, ordinal)
	{
		type = valueType;
		GC.KeepAlive(this);
	}

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
	[LineNumberTable(10)]
	private static InternalNumberBlockProperties[] createValues()
	{
		// Has to run after the three fields are assigned, which the static constructor ensures by
		// calling it last.
		return new InternalNumberBlockProperties[3] { prefixConstant, internalNumberRangeStartConstant, internalNumberRangeEndConstant };
	}

	[LineNumberTable(10)]
	public static InternalNumberBlockProperties[] values()
	{
		// A fresh copy per call keeps the shared array's order, prefix, internalNumberRangeStart,
		// internalNumberRangeEnd, intact however callers use the result.
		return (InternalNumberBlockProperties[])allValues.Clone();
	}

	[MethodParameters(new Modifiers[] { Modifiers.Mandated })]
	[LineNumberTable(10)]
	public static InternalNumberBlockProperties valueOf(string name)
	{
		// For example valueOf("internalNumberRangeEnd") yields the constant with ordinal 2; a name
		// not declared here makes java.lang.Enum.valueOf throw IllegalArgumentException.
		return (InternalNumberBlockProperties)global::java.lang.Enum.valueOf((Class)ClassLiteral<InternalNumberBlockProperties>.Value, name);
	}

	[Signature("()Ljava/lang/Class<*>;")]
	public Class getType()
	{
		// Gives the Class object for this key's value rather than a value itself; for all three
		// keys it is String, so the range start and end are also described as String, not as a
		// numeric class.
		return type;
	}

	[LineNumberTable(new byte[]
	{
		159,
		153,
		117,
		117,
		245,
		61
	})]
	static InternalNumberBlockProperties()
	{
		// Each constant receives its name, its ordinal and its value class; the ordinals 0 to 2
		// set compareTo order and match the array order in createValues.
		prefixConstant = new InternalNumberBlockProperties("prefix", 0, (Class)ClassLiteral<global::java.lang.String>.Value);
		internalNumberRangeStartConstant = new InternalNumberBlockProperties("internalNumberRangeStart", 1, (Class)ClassLiteral<global::java.lang.String>.Value);
		internalNumberRangeEndConstant = new InternalNumberBlockProperties("internalNumberRangeEnd", 2, (Class)ClassLiteral<global::java.lang.String>.Value);
		allValues = createValues();
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static InternalNumberBlockProperties prefix
	{
		[HideFromJava]
		get { return prefixConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static InternalNumberBlockProperties internalNumberRangeStart
	{
		[HideFromJava]
		get { return internalNumberRangeStartConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static InternalNumberBlockProperties internalNumberRangeEnd
	{
		[HideFromJava]
		get { return internalNumberRangeEndConstant; }
	}
}
