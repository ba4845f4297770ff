/*
 * Defines a Java-style enum of eight monitor list entry keys, from id to duration, where each
 * constant carries two settings: the Java class of its value and a default OrderDirection. The
 * static constructor builds the constants with ordinals 0 to 7 and then captures them in a private
 * array. values() hands out copies of that array, and valueOf resolves a name through
 * java.lang.Enum. Code that sorts or reads entries can take a key from the static properties, then
 * ask getDefaultOrderDirection for its direction and getType for the expected value class. That
 * class is Date for the two time keys and Long for duration.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;


namespace de.cyteren.integration.uci.java.v30.values;

[Serializable]
[Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/MonitorListEntryProperties;>;")]
[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
public sealed class MonitorListEntryProperties : global::java.lang.Enum
{
	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static MonitorListEntryProperties idConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static MonitorListEntryProperties callercalleridConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static MonitorListEntryProperties calledcalleridConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static MonitorListEntryProperties callbacknumberConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static MonitorListEntryProperties fileConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static MonitorListEntryProperties monitortimestartConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static MonitorListEntryProperties monitortimeendConstant;

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	internal static MonitorListEntryProperties durationConstant;

	/// <summary>
	/// Two directions are used: DESCENDING for the start and end time keys, and ASCENDING for all other keys.
	/// </summary>
	private OrderDirection defaultOrderDirection;

	/// <summary>
	/// Holds the value class given at construction: String for ordinals 0 to 4, Date for the two
	/// time keys and Long for duration.
	/// </summary>
	[Signature("Ljava/lang/Class<*>;")]
	private Class type;

	/// <summary>
	/// Filled once by createValues at the end of the static constructor and afterwards only read,
	/// through values().
	/// </summary>
	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
	private static MonitorListEntryProperties[] allValues;

	[Signature("(Lde/cyteren/integration/uci/java/v30/values/OrderDirection;Ljava/lang/Class<*>;)V")]
	[MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic, 0, 0 })]
	[LineNumberTable(new byte[]
	{
		6,
		106,
		103,
		104
	})]
	private MonitorListEntryProperties(string name, int ordinal, OrderDirection orderDirection, Class valueType)
		: base(name, ordinal)
	{
		// The two settings are stored independently per constant; nothing here derives the
		// direction from the value class, so each constant's pair is whatever the static
		// constructor passes.
		defaultOrderDirection = orderDirection;
		type = valueType;
		GC.KeepAlive(this);
	}

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
	[LineNumberTable(19)]
	private static MonitorListEntryProperties[] createValues()
	{
		// Lists all eight constants in ordinal order; since it reads the fields, it only yields a
		// full array once the static constructor has assigned them all.
		return new MonitorListEntryProperties[8]
		{
			idConstant, callercalleridConstant, calledcalleridConstant, callbacknumberConstant, fileConstant, monitortimestartConstant, monitortimeendConstant, durationConstant
		};
	}

	[LineNumberTable(19)]
	public static MonitorListEntryProperties[] values()
	{
		// Each call returns a new eight-element copy, so a caller that sorts or overwrites it does
		// not disturb the order later callers see.
		return (MonitorListEntryProperties[])allValues.Clone();
	}

	[MethodParameters(new Modifiers[] { Modifiers.Mandated })]
	[LineNumberTable(19)]
	public static MonitorListEntryProperties valueOf(string name)
	{
		// Names are matched exactly as declared, all lower case here: valueOf("monitortimestart")
		// returns the constant with ordinal 5, while "monitorTimeStart" throws
		// IllegalArgumentException from java.lang.Enum.valueOf.
		return (MonitorListEntryProperties)global::java.lang.Enum.valueOf((Class)ClassLiteral<MonitorListEntryProperties>.Value, name);
	}

	public OrderDirection getDefaultOrderDirection()
	{
		// Returns the direction fixed at construction; for example monitortimeend gives DESCENDING
		// and callbacknumber gives ASCENDING.
		return defaultOrderDirection;
	}

	[Signature("()Ljava/lang/Class<*>;")]
	public Class getType()
	{
		// Returns the class fixed at construction; for example duration yields the Long class and
		// file yields the String class.
		return type;
	}

	[LineNumberTable(new byte[]
	{
		159,
		163,
		186,
		186,
		186,
		250,
		69,
		250,
		70,
		250,
		70,
		186,
		250,
		33
	})]
	static MonitorListEntryProperties()
	{
		// Ordinals here follow the array order in createValues, and compareTo on these constants
		// uses them, so id (0) sorts before duration (7).
		idConstant = new MonitorListEntryProperties("id", 0, OrderDirection.ASCENDING, (Class)ClassLiteral<global::java.lang.String>.Value);
		callercalleridConstant = new MonitorListEntryProperties("callercallerid", 1, OrderDirection.ASCENDING, (Class)ClassLiteral<global::java.lang.String>.Value);
		calledcalleridConstant = new MonitorListEntryProperties("calledcallerid", 2, OrderDirection.ASCENDING, (Class)ClassLiteral<global::java.lang.String>.Value);
		callbacknumberConstant = new MonitorListEntryProperties("callbacknumber", 3, OrderDirection.ASCENDING, (Class)ClassLiteral<global::java.lang.String>.Value);
		fileConstant = new MonitorListEntryProperties("file", 4, OrderDirection.ASCENDING, (Class)ClassLiteral<global::java.lang.String>.Value);
		// The time keys use a different default direction from the rest, DESCENDING instead of ASCENDING.
		monitortimestartConstant = new MonitorListEntryProperties("monitortimestart", 5, OrderDirection.DESCENDING, (Class)ClassLiteral<Date>.Value);
		// Pairs DESCENDING with the Date class, the same two settings as monitortimestart.
		monitortimeendConstant = new MonitorListEntryProperties("monitortimeend", 6, OrderDirection.DESCENDING, (Class)ClassLiteral<Date>.Value);
		// Duration is a Long and uses the same ASCENDING default as the text keys, not the DESCENDING default
		// of the time keys.
		durationConstant = new MonitorListEntryProperties("duration", 7, OrderDirection.ASCENDING, (Class)ClassLiteral<Long>.Value);
		// Runs last because createValues reads the eight fields assigned above.
		allValues = createValues();
	}

	/// <summary>
	/// Each static property returns the instance held in the matching internal field, so a key
	/// fetched here is the same object that valueOf returns for its name.
	/// </summary>
	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static MonitorListEntryProperties id
	{
		[HideFromJava]
		get { return idConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static MonitorListEntryProperties callercallerid
	{
		[HideFromJava]
		get { return callercalleridConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static MonitorListEntryProperties calledcallerid
	{
		[HideFromJava]
		get { return calledcalleridConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static MonitorListEntryProperties callbacknumber
	{
		[HideFromJava]
		get { return callbacknumberConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static MonitorListEntryProperties file
	{
		[HideFromJava]
		get { return fileConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static MonitorListEntryProperties monitortimestart
	{
		[HideFromJava]
		get { return monitortimestartConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static MonitorListEntryProperties monitortimeend
	{
		[HideFromJava]
		get { return monitortimeendConstant; }
	}

	[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
	public static MonitorListEntryProperties duration
	{
		[HideFromJava]
		get { return durationConstant; }
	}
}
