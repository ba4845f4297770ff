/*
 * Defines a Java-style enum of three module instance property keys, instanceName, instanceUUID and
 * active, each tied to the Java class its value should have. The static constructor assigns the
 * constants in ordinal order and then captures them in a private array that values() returns
 * copies of. Lookups go by name through valueOf or through the static properties. getType tells a
 * caller which class to expect: String for the two naming keys and Boolean for active.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;


namespace de.cyteren.integration.uci.java.v30.values;

[Serializable]
[Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/ModuleInstanceProperties;>;")]
[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
public sealed class ModuleInstanceProperties : global::java.lang.Enum
{
	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static ModuleInstanceProperties instanceNameConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static ModuleInstanceProperties instanceUUIDConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static ModuleInstanceProperties activeConstant;

	/// <summary>
	/// Internal rather than private, so other code in the assembly can read it directly; it is
	/// marked Final for Java, and only the constructor assigns it here.
	/// </summary>
	[Modifiers(Modifiers.Final)]
	[Signature("Ljava/lang/Class<*>;")]
	internal Class type;

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
	private static ModuleInstanceProperties[] allValues;

	[Signature("(Ljava/lang/Class<*>;)V")]
	[MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic, 0 })]
	[LineNumberTable(new byte[]
	{
		159,
		156,
		106,
		103
	})]
	private ModuleInstanceProperties(string name, int ordinal, Class valueType)
		: base(name, ordinal)
	{
		type = valueType;
		GC.KeepAlive(this);
	}

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
	[LineNumberTable(3)]
	private static ModuleInstanceProperties[] createValues()
	{
		// Depends on the fields already being set; the static constructor calls it after all three
		// assignments.
		return new ModuleInstanceProperties[3] { instanceNameConstant, instanceUUIDConstant, activeConstant };
	}

	[LineNumberTable(3)]
	public static ModuleInstanceProperties[] values()
	{
		// Returns a copy in declaration order, so writing to the result leaves later values()
		// calls unaffected.
		return (ModuleInstanceProperties[])allValues.Clone();
	}

	[MethodParameters(new Modifiers[] { Modifiers.Mandated })]
	[LineNumberTable(3)]
	public static ModuleInstanceProperties valueOf(string name)
	{
		// valueOf("active") yields the constant with ordinal 2, whose getType is Boolean; an
		// undeclared name throws IllegalArgumentException.
		return (ModuleInstanceProperties)global::java.lang.Enum.valueOf((Class)ClassLiteral<ModuleInstanceProperties>.Value, name);
	}

	[Signature("()Ljava/lang/Class<*>;")]
	public Class getType()
	{
		// Returns the class set at construction; for instanceUUID this is String, not a dedicated
		// UUID class.
		return type;
	}

	[LineNumberTable(new byte[]
	{
		159,
		146,
		117,
		117,
		245,
		61
	})]
	static ModuleInstanceProperties()
	{
		// Each call passes the name used by valueOf, the ordinal used by compareTo, and the value
		// class that getType later returns.
		instanceNameConstant = new ModuleInstanceProperties("instanceName", 0, (Class)ClassLiteral<global::java.lang.String>.Value);
		instanceUUIDConstant = new ModuleInstanceProperties("instanceUUID", 1, (Class)ClassLiteral<global::java.lang.String>.Value);
		// The only key in this enum whose value class is Boolean rather than String.
		activeConstant = new ModuleInstanceProperties("active", 2, (Class)ClassLiteral<global::java.lang.Boolean>.Value);
		allValues = createValues();
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static ModuleInstanceProperties instanceName
	{
		[HideFromJava]
		get { return instanceNameConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static ModuleInstanceProperties instanceUUID
	{
		[HideFromJava]
		get { return instanceUUIDConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static ModuleInstanceProperties active
	{
		[HideFromJava]
		get { return activeConstant; }
	}
}
