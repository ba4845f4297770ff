/*
 * Defines a Java-style enum on java.lang.Enum listing sixteen call states, from INCOMING and
 * RINGING through CONNECTED, conference and voicemail states to HANGUP. Constants are built once,
 * held in an ordinal-ordered array that values copies, and resolved by name in valueOf.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
  public sealed class CallState : global::java.lang.Enum
  {
    /// <summary>
    /// Ordinals run 0 to 15 in declaration order, and compareTo follows them, so INCOMING sorts
    /// before HANGUP.
    /// </summary>
    public static CallState INCOMING { get; } = new CallState("INCOMING", 0);
    public static CallState OUTGOING { get; } = new CallState("OUTGOING", 1);
    public static CallState RINGING { get; } = new CallState("RINGING", 2);
    public static CallState RINGBACK { get; } = new CallState("RINGBACK", 3);
    public static CallState CONNECTED { get; } = new CallState("CONNECTED", 4);
    public static CallState PARKED { get; } = new CallState("PARKED", 5);
    public static CallState CONFERENCE_ACTIVE { get; } = new CallState("CONFERENCE_ACTIVE", 6);
    public static CallState LOGIN_LOGOUT { get; } = new CallState("LOGIN_LOGOUT", 7);
    public static CallState MUSICONHOLD_TEST { get; } = new CallState("MUSICONHOLD_TEST", 8);
    public static CallState VOICEMAIL_LINKED { get; } = new CallState("VOICEMAIL_LINKED", 9);
    public static CallState VOICEMAIL_MAIN { get; } = new CallState("VOICEMAIL_MAIN", 10);
    public static CallState CONSULT { get; } = new CallState("CONSULT", 11);
    public static CallState CONFERENCE_CONSULT { get; } = new CallState("CONFERENCE_CONSULT", 12);
    public static CallState CONFERENCE_INACTIVE { get; } = new CallState("CONFERENCE_INACTIVE", 13);
    public static CallState CCBS { get; } = new CallState("CCBS", 14);
    public static CallState HANGUP { get; } = new CallState("HANGUP", 15);

    /// <summary>
    /// Must stay below the constants because static initializers run in textual order; index equals
    /// ordinal.
    /// </summary>
    private static readonly CallState[] allValues =
    {
      INCOMING, OUTGOING, RINGING, RINGBACK, CONNECTED, PARKED, CONFERENCE_ACTIVE,
      LOGIN_LOGOUT, MUSICONHOLD_TEST, VOICEMAIL_LINKED, VOICEMAIL_MAIN, CONSULT,
      CONFERENCE_CONSULT, CONFERENCE_INACTIVE, CCBS, HANGUP
    };

    private CallState(string name, int ordinal) : base(name, ordinal)
    {
    }

    /// <summary>
    /// A copy per call leaves the shared array unchanged.
    /// </summary>
    public static CallState[] values()
    {
      return (CallState[])allValues.Clone();
    }

    /// <summary>
    /// An unknown name throws IllegalArgumentException under Java's Enum.valueOf contract.
    /// </summary>
    public static CallState valueOf(string name)
    {
      return (CallState)global::java.lang.Enum.valueOf((global::java.lang.Class)IKVM.Runtime.ClassLiteral<CallState>.Value, name);
    }
  }
}
