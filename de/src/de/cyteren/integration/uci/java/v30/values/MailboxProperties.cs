/*
 * Defines a two-constant Java-style enum of mailbox property keys, id and name, each carrying the
 * Java class of its value, String for both. The static constructor fills the constant fields first
 * and then copies them into the private array that values() clones. valueOf and the static
 * properties return those same shared instances.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;


namespace de.cyteren.integration.uci.java.v30.values;

[Serializable]
[Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/MailboxProperties;>;")]
[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
public sealed class MailboxProperties : global::java.lang.Enum
{
	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static MailboxProperties idConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static MailboxProperties nameConstant;

	/// <summary>
	/// Assigned only by the constructor and read only by getType.
	/// </summary>
	[Signature("Ljava/lang/Class<*>;")]
	private Class type;

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
	private static MailboxProperties[] allValues;

	[Signature("(Ljava/lang/Class<*>;)V")]
	[MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic, 0 })]
	[LineNumberTable(new byte[]
	{
		159,
		168,
		106,
		103
	})]
	private MailboxProperties(string name, int ordinal, Class valueType)
		: base(name, ordinal)
	{
		type = valueType;
		GC.KeepAlive(this);
	}

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
	[LineNumberTable(17)]
	private static MailboxProperties[] createValues()
	{
		// Lists the two constants explicitly, so a constant added to the static constructor but
		// not here would be missing from values().
		return new MailboxProperties[2] { idConstant, nameConstant };
	}

	[LineNumberTable(17)]
	public static MailboxProperties[] values()
	{
		// Returns a new copy of the two-element array each call, so changes to the result do not
		// reach later callers.
		return (MailboxProperties[])allValues.Clone();
	}

	[MethodParameters(new Modifiers[] { Modifiers.Mandated })]
	[LineNumberTable(17)]
	public static MailboxProperties valueOf(string name)
	{
		// valueOf("name") returns the constant with ordinal 1; unknown names throw
		// IllegalArgumentException from java.lang.Enum.valueOf.
		return (MailboxProperties)global::java.lang.Enum.valueOf((Class)ClassLiteral<MailboxProperties>.Value, name);
	}

	[Signature("()Ljava/lang/Class<*>;")]
	public Class getType()
	{
		// Returns the class passed at construction, which is the String class for both id and
		// name.
		return type;
	}

	[LineNumberTable(new byte[]
	{
		159,
		161,
		181,
		245,
		59
	})]
	static MailboxProperties()
	{
		// The ordinals 0 and 1 fix compareTo order and match the order used by createValues.
		idConstant = new MailboxProperties("id", 0, (Class)ClassLiteral<global::java.lang.String>.Value);
		nameConstant = new MailboxProperties("name", 1, (Class)ClassLiteral<global::java.lang.String>.Value);
		allValues = createValues();
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static MailboxProperties id
	{
		[HideFromJava]
		get { return idConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static MailboxProperties name
	{
		[HideFromJava]
		get { return nameConstant; }
	}
}
