/*
 * Defines a Java-style enumeration of twelve call properties, each pairing a property name with
 * the java.lang.Class its value is expected to have. The static constructor creates the constants
 * in ordinal order, from 0 for id through 11 for duration, gives each its Class, and then copies
 * them into enumValues. values() returns a copy of that array, valueOf finds a constant by name
 * through java.lang.Enum, and getType returns the Class recorded for a constant. Read-only
 * properties and the nested __Enum expose the same constants and ordinals to .NET code.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CcbsCallProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	public sealed class CcbsCallProperties : global::java.lang.Enum
	{
		/// <summary>
		/// First of twelve constant fields. Each is assigned once in the static constructor and is
		/// null before type initialization completes.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallProperties _id;
		/// <summary>
		/// Despite its name, this constant's recorded type is String, not CcbsCallState, so getType
		/// on it reports the String class.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallProperties _ccbsCallState;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallProperties _timestamp;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallProperties _calledNumber;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallProperties _calledName;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallProperties _callerNumber;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallProperties _callerName;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallProperties _groupId;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallProperties _peerNames;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallProperties _channelNames;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallProperties _caller;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CcbsCallProperties _duration;
		
		/// <summary>
		/// The value type for each constant, set by the constructor. In the static constructor it
		/// is String for id, ccbsCallState, calledNumber, calledName, callerNumber, callerName and
		/// groupId; Date for timestamp; List for peerNames and channelNames; Boolean for caller;
		/// and Long for duration.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;
		/// <summary>
		/// Master array in ordinal order, built only after all twelve constants exist; only copies
		/// leave the class.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties[] enumValues;
		
		/// <summary>
		/// Empty body; calling it guarantees the static constructor has run, since any static
		/// member access initializes the type first.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void __clinit() {}
		
		/// <summary>
		/// Private, so the twelve constants are the only instances. Name and ordinal go to
		/// java.lang.Enum, and c becomes the Class returned by getType; nothing here checks c, so a
		/// null passed in would come back from getType unchanged.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] {global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.None})]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 12, 106, 103 })]
		private CcbsCallProperties(string a, int b, global::java.lang.Class c) : base(a, b)
		{
			this.type = c;
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(20)]
		private static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties[] createValues()
		{
			// The order here defines the order of values() and must match each constant's ordinal:
			// index 0 is id, index 2 is timestamp and index 11 is duration.
			return new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties[]{global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._id, global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._ccbsCallState, global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._timestamp, global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._calledNumber, global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._calledName, global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._callerNumber, global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._callerName, global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._groupId, global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._peerNames, global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._channelNames, global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._caller, global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._duration};
		}
		
		[global::IKVM.Attributes.LineNumberTable(20)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties[] values()
		{
			// Each call clones the array, so a caller that sorts or overwrites its copy cannot
			// disturb enumValues or later results; the elements are still the shared constant
			// instances.
			return (global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties[])global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties.enumValues.Clone();
		}
		
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] {global::IKVM.Attributes.Modifiers.Mandated})]
		[global::IKVM.Attributes.LineNumberTable(20)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties valueOf(string a)
		{
			// Exact, case-sensitive name match via java.lang.Enum.valueOf: "calledNumber" returns
			// that constant, "CalledNumber" or any unknown name throws IllegalArgumentException,
			// and null throws NullPointerException.
			return (global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties>.Value, a);
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			// Returns the raw Class with no element type. For peerNames and channelNames that is
			// just List, so what the lists contain is not recorded on the constant.
			return this.type;
		}
		
		/// <summary>
		/// The ordinals are passed explicitly and must follow creation order. A new constant needs
		/// the next free ordinal here, a slot at the same position in createValues, and a matching
		/// __Enum entry; otherwise ordinal(), array index and the .NET enum value disagree.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 164, 181, 181, 181, 181, 181, 181, 245, 70, 181, 181, 182, 182, 246, 26 })]
		static CcbsCallProperties()
		{
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._id = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties("id", 0, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._ccbsCallState = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties("ccbsCallState", 1, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// timestamp is the only constant whose value type is java.util.Date.
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._timestamp = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties("timestamp", 2, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.util.Date>.Value);
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._calledNumber = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties("calledNumber", 3, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._calledName = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties("calledName", 4, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._callerNumber = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties("callerNumber", 5, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._callerName = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties("callerName", 6, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._groupId = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties("groupId", 7, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// peerNames and channelNames both carry java.util.List as their type, unlike the
			// single-valued String properties.
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._peerNames = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties("peerNames", 8, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.util.List>.Value);
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._channelNames = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties("channelNames", 9, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.util.List>.Value);
			// caller uses the boxed java.lang.Boolean class, so getType on it yields Boolean
			// rather than a primitive class.
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._caller = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties("caller", 10, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
			// duration uses the boxed java.lang.Long class, the only numeric type among the
			// twelve.
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._duration = new global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties("duration", 11, (global::java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::java.lang.Long>.Value);
			// Must come after all twelve assignments, because createValues reads the static fields
			// and any still unassigned would land in the array as null.
			global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties.enumValues = global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties.createValues();
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties id
		{
			// Getter hidden from Java; for .NET callers it returns the same instance stored in
			// _id, and each of the other eleven properties does the same for its own field.
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._id;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties ccbsCallState
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._ccbsCallState;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties timestamp
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._timestamp;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties calledNumber
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._calledNumber;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties calledName
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._calledName;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties callerNumber
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._callerNumber;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties callerName
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._callerName;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties groupId
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._groupId;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties peerNames
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._peerNames;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties channelNames
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._channelNames;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties caller
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._caller;
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties duration
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return global::de.cyteren.integration.uci.java.v30.values.CcbsCallProperties._duration;
			}
		}
		
		/// <summary>
		/// A plain .NET enum, marked hidden from Java, whose members carry the same names as the
		/// constants, so .NET code can cast, compare or switch on an integer form.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			/// <summary>
			/// Each value equals the ordinal passed in the static constructor; for example,
			/// (int)__Enum.timestamp is 2, matching timestamp.ordinal(). The two lists must change
			/// together.
			/// </summary>
			id = 0,
			ccbsCallState = 1,
			timestamp = 2,
			calledNumber = 3,
			calledName = 4,
			callerNumber = 5,
			callerName = 6,
			groupId = 7,
			peerNames = 8,
			channelNames = 9,
			caller = 10,
			duration = 11,
		}
	}
}
