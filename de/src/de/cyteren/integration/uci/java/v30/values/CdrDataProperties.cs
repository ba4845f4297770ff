/*
 * Defines a Java-style enumeration of 32 call-detail-record properties. Each constant pairs a name
 * and an ordinal with the java.lang.Class of the boxed value it holds: Long, Integer, String or
 * Boolean. The static constructor builds every constant in ordinal order, then snapshots them into
 * a private array that values() hands out only as a copy. valueOf resolves a constant from its
 * exact name through java.lang.Enum.valueOf, and getType reports the value class a constant was
 * built with. Static properties expose the same instances to .NET callers, and the nested __Enum
 * repeats the names in the same order, so its integer values equal the ordinals.
 */
using System;
namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Extends java.lang.Enum through the IKVM runtime, so name(), ordinal(), equality and
	/// ordinal-based compareTo come from that base. The Signature attribute records the self-typed
	/// Enum&lt;CdrDataProperties&gt; form for Java-side reflection. The sealed class and the
	/// private constructor keep the set of instances fixed at the 32 built in the static
	/// constructor.
	/// </summary>
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CdrDataProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[Serializable]
	public sealed class CdrDataProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Backing field for the id constant, ordinal 0, with value class Long. Like every constant
		/// field here, it is assigned once in the static constructor and read by the matching
		/// public property. The Modifiers attribute presents it to Java code as a public static
		/// final enum field, even though the C# declaration is internal static.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties idValue;

		/// <summary>
		/// callStepId, ordinal 1, carries Integer while id carries Long, so the two identifiers are
		/// boxed as different classes.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callStepIdValue;

		/// <summary>
		/// callLegUUID, ordinal 2, is typed String rather than a numeric or UUID class, so its
		/// values are carried as text.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callLegUUIDValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties cdrAccountIdValue;

		/// <summary>
		/// callerAccountId (4) and callerCallerId (5) mirror calledAccountId (6) and calledCallerId
		/// (7): on both sides the account id is Integer and the caller id is String.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callerAccountIdValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callerCallerIdValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties calledAccountIdValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties calledCallerIdValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties serviceIdValue;

		/// <summary>
		/// Seven constants carry Long: id, the four from startTime to callResultTime at ordinals 9
		/// to 12, commentModified and calledBackModified.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties startTimeValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties ringingTimeValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties linkTimeValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callResultTimeValue;

		/// <summary>
		/// cdrCallResult (13) is String while callResultCausedBy (14) is Integer, so the result and
		/// its cause are read with different value classes.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties cdrCallResultValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callResultCausedByValue;

		/// <summary>
		/// lineId (15) is Integer and lineName (16) is String, the same id-and-text pairing used
		/// for the account and caller id constants.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties lineIdValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties lineNameValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callbackNumberValue;

		/// <summary>
		/// answeredElsewhere, ordinal 18, is built with String, not Boolean, unlike incoming
		/// through privateCall that follow it. Code that checks getType() must treat its values as
		/// text.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties answeredElsewhereValue;

		/// <summary>
		/// incoming (19) through privateCall (25) form an unbroken run of seven Boolean constants;
		/// calledBack (29) is the only other Boolean, making eight in all.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties incomingValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties answeredValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties voicemailAvailableValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties monitorAvailableValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties faxAvailableValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties deletedValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties privateCallValue;

		/// <summary>
		/// comment, commentAuthor and commentModified (26 to 28) carry String, String and Long. The
		/// calledBack group (29 to 31) follows the same value, author, modification layout, but
		/// with Boolean, String and Long.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties commentValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties commentAuthorValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties commentModifiedValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties calledBackValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties calledBackAuthorValue;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties calledBackModifiedValue;

		/// <summary>
		/// Value class of this constant, set once by the constructor and returned unchanged by
		/// getType. The Signature attribute records it as Class&lt;?&gt;, so any class is accepted.
		/// Every constant built here passes a non-null class literal from java.lang.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;

		/// <summary>
		/// All constants in ordinal order, filled once at the end of the static constructor. It is
		/// never returned directly: values() clones it, so a caller that sorts or overwrites the
		/// array it receives cannot change what later calls see.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties[] allValues;

		/// <summary>
		/// Private so only the static constructor can create constants. name and ordinal go
		/// straight to java.lang.Enum, which keeps them for name() and ordinal(). The
		/// MethodParameters attribute marks those two as synthetic, leaving valueType as the only
		/// declared parameter. The ordinal passed must match the constant's position in
		/// createValues, or ordinal() and array index disagree.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[]{
			global::IKVM.Attributes.Modifiers.Synthetic,
			global::IKVM.Attributes.Modifiers.Synthetic,
			global::IKVM.Attributes.Modifiers.None})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{
			4, 106, 103})]
		private CdrDataProperties(string name, int ordinal, global::java.lang.Class valueType)
			: base(name, ordinal)
		{
			// Stored without a null check; getType returns whatever was passed here.
			type = valueType;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Gathers the 32 static fields into a new array whose index i holds the constant with
		/// ordinal i. It reads the fields as they are at call time, so it must run after every
		/// constant is assigned; called any earlier, the array would hold nulls for fields not yet
		/// set.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(17)]
		private static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties[] createValues()
		{
			// Order here has to track the ordinals in the static constructor: index 9 is
			// startTimeValue, built with ordinal 9, and index 31 is calledBackModifiedValue.
			// Adding a constant means adding it here, in the static constructor and in __Enum, all
			// at the same position.
			return new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties[]{
				idValue,
				callStepIdValue,
				callLegUUIDValue,
				cdrAccountIdValue,
				callerAccountIdValue,
				callerCallerIdValue,
				calledAccountIdValue,
				calledCallerIdValue,
				serviceIdValue,
				startTimeValue,
				ringingTimeValue,
				linkTimeValue,
				callResultTimeValue,
				cdrCallResultValue,
				callResultCausedByValue,
				lineIdValue,
				lineNameValue,
				callbackNumberValue,
				answeredElsewhereValue,
				incomingValue,
				answeredValue,
				voicemailAvailableValue,
				monitorAvailableValue,
				faxAvailableValue,
				deletedValue,
				privateCallValue,
				commentValue,
				commentAuthorValue,
				commentModifiedValue,
				calledBackValue,
				calledBackAuthorValue,
				calledBackModifiedValue};
		}

		/// <summary>
		/// Returns a new copy of allValues on each call, with 32 elements in ordinal order, so
		/// callers can index by ordinal: values()[13] is cdrCallResult.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(17)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties[] values()
		{
			// Clone is a shallow copy: the array is new, but its elements are the shared
			// constants, so reference comparison with the static properties still holds.
			return (global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties[])allValues.Clone();
		}

		/// <summary>
		/// Finds a constant by the exact string given to its constructor, which is camelCase:
		/// "startTime" returns startTimeValue, while "StartTime" or "START_TIME" do not match.
		/// java.lang.Enum.valueOf throws IllegalArgumentException for an unknown name and
		/// NullPointerException for a null one. The MethodParameters attribute marks name as
		/// mandated, the form Java requires for the implicit enum valueOf.
		/// </summary>
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[]{
			global::IKVM.Attributes.Modifiers.Mandated})]
		[global::IKVM.Attributes.LineNumberTable(17)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties valueOf(string name)
		{
			// ClassLiteral supplies the java.lang.Class for this type, which tells
			// java.lang.Enum.valueOf which enum to search. The cast through object turns the
			// java.lang.Enum result back into this class.
			return (global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties>.Value, name);
		}

		/// <summary>
		/// Reports the boxed Java class a property's value should have; for example, lineId gives
		/// java.lang.Integer and privateCall gives java.lang.Boolean. A caller can check or convert
		/// a raw value against it before use.
		/// </summary>
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return type;
		}

		/// <summary>
		/// Runs once, before the first access to any static member, in two phases: it constructs
		/// the 32 constants in ordinal order, then calls createValues. values() depends on that
		/// second phase having run.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[]{
			159, 160, 117, 117, 117, 117, 117, 117, 117, 117, 
			117, 118, 118, 118, 118, 118, 118, 118, 118, 118, 
			118, 118, 118, 118, 118, 118, 118, 118, 118, 118, 
			118, 118, 118, 246, 32})]
		static CdrDataProperties()
		{
			// Each constant gets the name string that valueOf matches, its ordinal and its value
			// class; here those are "id", 0 and java.lang.Long.
			idValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("id", 0, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Long>.Value);
			callStepIdValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("callStepId", 1, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
			callLegUUIDValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("callLegUUID", 2, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			cdrAccountIdValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("cdrAccountId", 3, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
			callerAccountIdValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("callerAccountId", 4, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
			callerCallerIdValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("callerCallerId", 5, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			calledAccountIdValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("calledAccountId", 6, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
			calledCallerIdValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("calledCallerId", 7, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			serviceIdValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("serviceId", 8, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
			// The timing constants at ordinals 9 to 12 all use java.lang.Long.
			startTimeValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("startTime", 9, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Long>.Value);
			ringingTimeValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("ringingTime", 10, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Long>.Value);
			linkTimeValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("linkTime", 11, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Long>.Value);
			callResultTimeValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("callResultTime", 12, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Long>.Value);
			cdrCallResultValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("cdrCallResult", 13, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			callResultCausedByValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("callResultCausedBy", 14, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
			lineIdValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("lineId", 15, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Integer>.Value);
			lineNameValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("lineName", 16, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			callbackNumberValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("callbackNumber", 17, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			answeredElsewhereValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("answeredElsewhere", 18, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			incomingValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("incoming", 19, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
			answeredValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("answered", 20, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
			voicemailAvailableValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("voicemailAvailable", 21, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
			monitorAvailableValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("monitorAvailable", 22, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
			faxAvailableValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("faxAvailable", 23, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
			deletedValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("deleted", 24, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
			privateCallValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("privateCall", 25, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
			commentValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("comment", 26, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			commentAuthorValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("commentAuthor", 27, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			commentModifiedValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("commentModified", 28, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Long>.Value);
			calledBackValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("calledBack", 29, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
			calledBackAuthorValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("calledBackAuthor", 30, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// Final constant, ordinal 31; counting from ordinal 0 gives the 32 elements that
			// values() returns.
			calledBackModifiedValue = new global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties("calledBackModified", 31, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Long>.Value);
			// Last step: snapshots the constants just created. A constant assigned after this line
			// would be missing from values().
			allValues = createValues();
		}

		/// <summary>
		/// .NET-facing accessor for the id constant. Each property below returns its backing field,
		/// so it yields the same instance on every read and == comparisons are by reference.
		/// HideFromJava keeps the getter out of the Java view, where the field itself appears as
		/// the public constant.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties id
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return idValue; }
		}

		/// <summary>
		/// Reading any of these properties triggers the static constructor first, so the returned
		/// constant is never null even on the very first access.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callStepId
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return callStepIdValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callLegUUID
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return callLegUUIDValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties cdrAccountId
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return cdrAccountIdValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callerAccountId
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return callerAccountIdValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callerCallerId
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return callerCallerIdValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties calledAccountId
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return calledAccountIdValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties calledCallerId
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return calledCallerIdValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties serviceId
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return serviceIdValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties startTime
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return startTimeValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties ringingTime
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return ringingTimeValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties linkTime
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return linkTimeValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callResultTime
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return callResultTimeValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties cdrCallResult
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return cdrCallResultValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callResultCausedBy
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return callResultCausedByValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties lineId
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return lineIdValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties lineName
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return lineNameValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties callbackNumber
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return callbackNumberValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties answeredElsewhere
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return answeredElsewhereValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties incoming
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return incomingValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties answered
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return answeredValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties voicemailAvailable
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return voicemailAvailableValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties monitorAvailable
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return monitorAvailableValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties faxAvailable
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return faxAvailableValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties deleted
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return deletedValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties privateCall
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return privateCallValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties comment
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return commentValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties commentAuthor
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return commentAuthorValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties commentModified
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return commentModifiedValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties calledBack
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return calledBackValue; }
		}

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties calledBackAuthor
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return calledBackAuthorValue; }
		}

		/// <summary>
		/// Last property, for ordinal 31; values()[31] returns this same instance.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CdrDataProperties calledBackModified
		{
			[global::IKVM.Attributes.HideFromJava]
			get { return calledBackModifiedValue; }
		}

		/// <summary>
		/// A .NET enum that repeats the 32 names in the same order, so (int)__Enum.startTime is 9,
		/// equal to startTime.ordinal(). It holds no reference to the constants, and HideFromJava
		/// keeps it out of the Java view. Any change to the constant list must be mirrored here to
		/// keep the numbers aligned.
		/// </summary>
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			id,
			callStepId,
			callLegUUID,
			cdrAccountId,
			callerAccountId,
			callerCallerId,
			calledAccountId,
			calledCallerId,
			serviceId,
			startTime,
			ringingTime,
			linkTime,
			callResultTime,
			cdrCallResult,
			callResultCausedBy,
			lineId,
			lineName,
			callbackNumber,
			answeredElsewhere,
			incoming,
			answered,
			voicemailAvailable,
			monitorAvailable,
			faxAvailable,
			deleted,
			privateCall,
			comment,
			commentAuthor,
			commentModified,
			calledBack,
			calledBackAuthor,
			/// <summary>
			/// Last member, with value 31, matching calledBackModifiedValue's ordinal.
			/// </summary>
			calledBackModified
		}
	}
}
