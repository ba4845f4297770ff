/*
 * Defines a Java-style enum on java.lang.Enum, run through IKVM, naming the properties a call can
 * carry, and pairs each with the Java class its value is expected to have. Each constant is built
 * once with its name, an ordinal equal to its index in a shared array, and a class literal from
 * ClassOf. values hands out copies of that array, valueOf resolves a constant by name through the
 * Java runtime, and getType returns the recorded class.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
  public sealed class CallProperties : global::java.lang.Enum
  {
    /// <summary>
    /// Each constant passes its Java name, an ordinal from 0 to 30 in declaration order, and its
    /// value class; valueOf matches the name string exactly.
    /// </summary>
    public static CallProperties id { get; } = new CallProperties("id", 0, ClassOf<global::java.lang.String>());
    /// <summary>
    /// state records java.lang.String, not the CallState enum declared alongside.
    /// </summary>
    public static CallProperties state { get; } = new CallProperties("state", 1, ClassOf<global::java.lang.String>());
    public static CallProperties timestamp { get; } = new CallProperties("timestamp", 2, ClassOf<global::java.util.Date>());
    public static CallProperties calledNumber { get; } = new CallProperties("calledNumber", 3, ClassOf<global::java.lang.String>());
    public static CallProperties calledName { get; } = new CallProperties("calledName", 4, ClassOf<global::java.lang.String>());
    public static CallProperties callerNumber { get; } = new CallProperties("callerNumber", 5, ClassOf<global::java.lang.String>());
    public static CallProperties callerName { get; } = new CallProperties("callerName", 6, ClassOf<global::java.lang.String>());
    public static CallProperties groupId { get; } = new CallProperties("groupId", 7, ClassOf<global::java.lang.String>());
    /// <summary>
    /// List and Map entries record only the raw interface, so getType gives no element type;
    /// peerNames, channelNames and sipCallIds all report java.util.List.
    /// </summary>
    public static CallProperties peerNames { get; } = new CallProperties("peerNames", 8, ClassOf<global::java.util.List>());
    public static CallProperties channelNames { get; } = new CallProperties("channelNames", 9, ClassOf<global::java.util.List>());
    public static CallProperties sipCallIds { get; } = new CallProperties("sipCallIds", 10, ClassOf<global::java.util.List>());
    public static CallProperties caller { get; } = new CallProperties("caller", 11, ClassOf<global::java.lang.Boolean>());
    public static CallProperties connectedTimestamp { get; } = new CallProperties("connectedTimestamp", 12, ClassOf<global::java.util.Date>());
    public static CallProperties recorder { get; } = new CallProperties("recorder", 13, ClassOf<global::java.lang.Boolean>());
    public static CallProperties recorded { get; } = new CallProperties("recorded", 14, ClassOf<global::java.lang.Boolean>());
    public static CallProperties recordOwner { get; } = new CallProperties("recordOwner", 15, ClassOf<global::java.lang.Boolean>());
    public static CallProperties avatarHash { get; } = new CallProperties("avatarHash", 16, ClassOf<global::java.lang.String>());
    public static CallProperties doorlineCamUrl { get; } = new CallProperties("doorlineCamUrl", 17, ClassOf<global::java.lang.String>());
    public static CallProperties doorlineDtmfCode { get; } = new CallProperties("doorlineDtmfCode", 18, ClassOf<global::java.lang.String>());
    public static CallProperties doorlineImageProviderId { get; } = new CallProperties("doorlineImageProviderId", 19, ClassOf<global::java.lang.Integer>());
    public static CallProperties forwardType { get; } = new CallProperties("forwardType", 20, ClassOf<global::java.lang.String>());
    public static CallProperties forwarderCallerIdName { get; } = new CallProperties("forwarderCallerIdName", 21, ClassOf<global::java.lang.String>());
    public static CallProperties forwarderCallerIdNumber { get; } = new CallProperties("forwarderCallerIdNumber", 22, ClassOf<global::java.lang.String>());
    public static CallProperties conferenceRoomId { get; } = new CallProperties("conferenceRoomId", 23, ClassOf<global::java.lang.String>());
    public static CallProperties conferenceAdmin { get; } = new CallProperties("conferenceAdmin", 24, ClassOf<global::java.lang.Boolean>());
    public static CallProperties referenceOfConsultation { get; } = new CallProperties("referenceOfConsultation", 25, ClassOf<global::java.lang.String>());
    public static CallProperties duration { get; } = new CallProperties("duration", 26, ClassOf<global::java.lang.Long>());
    public static CallProperties internalCall { get; } = new CallProperties("internalCall", 27, ClassOf<global::java.lang.Boolean>());
    public static CallProperties consultationCall { get; } = new CallProperties("consultationCall", 28, ClassOf<global::java.lang.Boolean>());
    public static CallProperties jabberId { get; } = new CallProperties("jabberId", 29, ClassOf<global::java.lang.String>());
    public static CallProperties callData { get; } = new CallProperties("callData", 30, ClassOf<global::java.util.Map>());

    /// <summary>
    /// C# runs static initializers in textual order, so this array must stay below the constants or
    /// it would capture nulls; each index must equal the ordinal, e.g. allValues[26] is duration,
    /// ordinal 26.
    /// </summary>
    private static readonly CallProperties[] allValues =
    {
      id, state, timestamp, calledNumber, calledName, callerNumber, callerName, groupId,
      peerNames, channelNames, sipCallIds, caller, connectedTimestamp, recorder, recorded,
      recordOwner, avatarHash, doorlineCamUrl, doorlineDtmfCode, doorlineImageProviderId,
      forwardType, forwarderCallerIdName, forwarderCallerIdNumber, conferenceRoomId,
      conferenceAdmin, referenceOfConsultation, duration, internalCall, consultationCall,
      jabberId, callData
    };

    private readonly global::java.lang.Class type;

    /// <summary>
    /// Private, so the 31 constants above are the only instances; the base stores name and ordinal
    /// for name(), ordinal() and compareTo.
    /// </summary>
    private CallProperties(string name, int ordinal, global::java.lang.Class type) : base(name, ordinal)
    {
      this.type = type;
    }

    /// <summary>
    /// Returns the java.lang.Class IKVM associates with T, e.g.
    /// ClassOf&lt;global::java.lang.String&gt;() gives the String class most constants use.
    /// </summary>
    private static global::java.lang.Class ClassOf<T>()
    {
      return (global::java.lang.Class)IKVM.Runtime.ClassLiteral<T>.Value;
    }

    /// <summary>
    /// Returns a fresh copy on each call, so writing into the result cannot change the shared array
    /// or later results.
    /// </summary>
    public static CallProperties[] values()
    {
      return (CallProperties[])allValues.Clone();
    }

    /// <summary>
    /// Finds the constant with exactly this name via java.lang.Enum.valueOf; under Java's contract
    /// an unknown name throws IllegalArgumentException and null throws NullPointerException.
    /// </summary>
    public static CallProperties valueOf(string name)
    {
      return (CallProperties)global::java.lang.Enum.valueOf(ClassOf<CallProperties>(), name);
    }

    /// <summary>
    /// Returns the class fixed at construction, e.g. timestamp.getType() is java.util.Date's class.
    /// </summary>
    public global::java.lang.Class getType()
    {
      return type;
    }
  }
}
