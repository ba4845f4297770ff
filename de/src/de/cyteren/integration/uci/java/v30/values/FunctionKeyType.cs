/*
 * Models the set of function-key kinds as a Java-style enumeration built on java.lang.Enum, so
 * Java and .NET callers share one fixed set of singleton instances. The static constructor creates
 * one instance per constant, passing its Java name and an ordinal from 0 to 20, and then snapshots
 * all of them into allValues through createValues. values() hands out copies of that snapshot, and
 * valueOf resolves a name through java.lang.Enum.valueOf against this class. The nested __Enum
 * repeats the constants as a plain .NET enum, and the static properties return the same instances
 * the fields hold. The only ordering rule is inside the static constructor: every field must be
 * assigned before createValues reads them.
 */
#pragma warning disable 1591, 0626, 0169, 0649

namespace de.cyteren.integration.uci.java.v30.values
{
	[global::System.Serializable]
	[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/FunctionKeyType;>;")]
	[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4031)]
	public sealed class FunctionKeyType : global::java.lang.Enum
	{
		/// <summary>
		/// Plain .NET mirror of the constants, hidden from the Java view by HideFromJava. Its
		/// members are numbered implicitly from 0 in declaration order, so they line up with the
		/// ordinals passed in the static constructor. For example, FORWARD_TO_TARGET is 20 in both
		/// places. Adding, removing or reordering a constant means changing this list, the field
		/// list, createValues and the static constructor together, or the numbers stop matching.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJavaAttribute]
		public enum __Enum
		{
			BUSY_LAMP_FIELD,
			QUICK_DIAL,
			GROUP_LOGIN,
			SIGNAL_NUMBER,
			MODULE_ACTIVATION,
			DO_NOT_DISTURB,
			COMPLETION_OF_CALLS_TO_BUSY_SUBSCRIBER,
			PARK_AND_ORBIT,
			FORWARD_CALL_UNCONDITIONAL,
			FORWARD_CALL_BUSY,
			FORWARD_CALL_NO_RESPONSE,
			FORWARD_NUMBER_UNCONDITIONAL,
			SEPARATOR,
			PHONE_CONTACT_SEARCH,
			PHONE_CONTACT_LIST,
			PHONE_CALLLIST_INCOMING,
			PHONE_CALLLIST_MISSED,
			PHONE_CALLLIST_OUTGOING,
			PHONE_GENERIC_URL,
			PHONE_DTMF,
			FORWARD_TO_TARGET
		}

		/// <summary>
		/// Backing fields, one per constant, each holding the single shared instance for that
		/// constant. They stay null until the static constructor assigns them. They are internal,
		/// so code in the same assembly can read them without going through the properties.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType busyLampFieldValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType quickDialValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType groupLoginValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType signalNumberValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType moduleActivationValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType doNotDisturbValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType completionOfCallsToBusySubscriberValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType parkAndOrbitValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType forwardCallUnconditionalValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType forwardCallBusyValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType forwardCallNoResponseValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType forwardNumberUnconditionalValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType separatorValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType phoneContactSearchValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType phoneContactListValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType phoneCalllistIncomingValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType phoneCalllistMissedValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType phoneCalllistOutgoingValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType phoneGenericUrlValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType phoneDtmfValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.FunctionKeyType forwardToTargetValue;
		/// <summary>
		/// Master array of every instance in ordinal order, filled once at the end of the static
		/// constructor. It is private and never returned directly; values() clones it, so a caller
		/// that reorders or overwrites its array cannot change what later callers get.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x101A)]
		private static de.cyteren.integration.uci.java.v30.values.FunctionKeyType[] allValues;

		/// <summary>
		/// Private, so the static constructor is the only place that creates instances, which keeps
		/// exactly one object per constant. The base constructor stores the name and ordinal that
		/// java.lang.Enum reports through name() and ordinal(). The GC.KeepAlive call only keeps
		/// this instance reachable until the end of the constructor.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute("()V")]
		[global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] { unchecked((global::IKVM.Attributes.Modifiers)(0x1000)), unchecked((global::IKVM.Attributes.Modifiers)(0x1000)) })]
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)19)]
		private FunctionKeyType(string name, int ordinal) : base(name, ordinal)
		{
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Builds the master array by reading the 21 fields in ordinal order, so index i holds the
		/// constant whose ordinal is i. For example, index 12 is separatorValue. It is called once,
		/// as the last step of the static constructor. If it ran any earlier, the slots for
		/// constants not yet created would be null.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x100A)]
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)19)]
		private static de.cyteren.integration.uci.java.v30.values.FunctionKeyType[] createValues()
		{
			return new de.cyteren.integration.uci.java.v30.values.FunctionKeyType[] { busyLampFieldValue, quickDialValue, groupLoginValue, signalNumberValue, moduleActivationValue, doNotDisturbValue, completionOfCallsToBusySubscriberValue, parkAndOrbitValue, forwardCallUnconditionalValue, forwardCallBusyValue, forwardCallNoResponseValue, forwardNumberUnconditionalValue, separatorValue, phoneContactSearchValue, phoneContactListValue, phoneCalllistIncomingValue, phoneCalllistMissedValue, phoneCalllistOutgoingValue, phoneGenericUrlValue, phoneDtmfValue, forwardToTargetValue };
		}

		/// <summary>
		/// Returns a fresh array on each call. Clone is shallow, so the array is new but its
		/// elements are the same singleton instances. Reference comparisons against the static
		/// properties therefore still work on the returned elements.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)19)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType[] values()
		{
			return (de.cyteren.integration.uci.java.v30.values.FunctionKeyType[])allValues.Clone();
		}

		/// <summary>
		/// Looks up a constant by passing this class's Java class object and the name to
		/// java.lang.Enum.valueOf. The name must equal the string given to the constructor exactly.
		/// For example, "QUICK_DIAL" yields the quickDialValue instance, while "quickDial" does not
		/// match that constant.
		/// </summary>
		[global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] { unchecked((global::IKVM.Attributes.Modifiers)(0x8000)) })]
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)19)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType valueOf(string name)
		{
			return (de.cyteren.integration.uci.java.v30.values.FunctionKeyType)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<de.cyteren.integration.uci.java.v30.values.FunctionKeyType>.Value, name);
		}

		/// <summary>
		/// Runs once, before the first use of the type. It creates the 21 instances with contiguous
		/// ordinals 0 to 20 and builds allValues only after all of them exist.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 189, 240, 74, 240, 85, 240, 76, 240, 84, 240, 80, 240, 87, 240, 81, 240, 90, 240, 88, 241, 90, 241, 88, 241, 70, 209, 209, 209, 209, 209, 209, 209, 241, 85, 241, 158, 210 })]
		static FunctionKeyType()
		{
			// Ordinal 0: this is the first entry in allValues and sorts first when constants are
			// compared by ordinal.
			busyLampFieldValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("BUSY_LAMP_FIELD", 0);
			quickDialValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("QUICK_DIAL", 1);
			groupLoginValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("GROUP_LOGIN", 2);
			signalNumberValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("SIGNAL_NUMBER", 3);
			moduleActivationValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("MODULE_ACTIVATION", 4);
			doNotDisturbValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("DO_NOT_DISTURB", 5);
			completionOfCallsToBusySubscriberValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("COMPLETION_OF_CALLS_TO_BUSY_SUBSCRIBER", 6);
			parkAndOrbitValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("PARK_AND_ORBIT", 7);
			forwardCallUnconditionalValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("FORWARD_CALL_UNCONDITIONAL", 8);
			forwardCallBusyValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("FORWARD_CALL_BUSY", 9);
			forwardCallNoResponseValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("FORWARD_CALL_NO_RESPONSE", 10);
			forwardNumberUnconditionalValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("FORWARD_NUMBER_UNCONDITIONAL", 11);
			separatorValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("SEPARATOR", 12);
			phoneContactSearchValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("PHONE_CONTACT_SEARCH", 13);
			phoneContactListValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("PHONE_CONTACT_LIST", 14);
			phoneCalllistIncomingValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("PHONE_CALLLIST_INCOMING", 15);
			phoneCalllistMissedValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("PHONE_CALLLIST_MISSED", 16);
			phoneCalllistOutgoingValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("PHONE_CALLLIST_OUTGOING", 17);
			phoneGenericUrlValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("PHONE_GENERIC_URL", 18);
			phoneDtmfValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("PHONE_DTMF", 19);
			// Ordinal 20 is the highest, so values() returns arrays of length 21.
			forwardToTargetValue = new de.cyteren.integration.uci.java.v30.values.FunctionKeyType("FORWARD_TO_TARGET", 20);
			// Must remain the final step, because createValues copies whatever the fields hold at
			// this moment.
			allValues = createValues();
		}

		/// <summary>
		/// Static properties give .NET code named access to the instances; each getter returns its
		/// field, so repeated reads yield the same object. HideFromJava keeps the getter out of the
		/// Java view of the class.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType BUSY_LAMP_FIELD
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return busyLampFieldValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType QUICK_DIAL
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return quickDialValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType GROUP_LOGIN
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return groupLoginValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType SIGNAL_NUMBER
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return signalNumberValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType MODULE_ACTIVATION
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return moduleActivationValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType DO_NOT_DISTURB
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return doNotDisturbValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType COMPLETION_OF_CALLS_TO_BUSY_SUBSCRIBER
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return completionOfCallsToBusySubscriberValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType PARK_AND_ORBIT
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return parkAndOrbitValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType FORWARD_CALL_UNCONDITIONAL
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return forwardCallUnconditionalValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType FORWARD_CALL_BUSY
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return forwardCallBusyValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType FORWARD_CALL_NO_RESPONSE
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return forwardCallNoResponseValue;
			}
		}

		/// <summary>
		/// Note the naming: FORWARD_NUMBER_UNCONDITIONAL, ordinal 11, is a different constant from
		/// FORWARD_CALL_UNCONDITIONAL, ordinal 8.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType FORWARD_NUMBER_UNCONDITIONAL
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return forwardNumberUnconditionalValue;
			}
		}

		/// <summary>
		/// SEPARATOR is an ordinary constant with ordinal 12, handled exactly like the others in
		/// values() and valueOf.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType SEPARATOR
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return separatorValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType PHONE_CONTACT_SEARCH
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return phoneContactSearchValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType PHONE_CONTACT_LIST
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return phoneContactListValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType PHONE_CALLLIST_INCOMING
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return phoneCalllistIncomingValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType PHONE_CALLLIST_MISSED
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return phoneCalllistMissedValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType PHONE_CALLLIST_OUTGOING
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return phoneCalllistOutgoingValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType PHONE_GENERIC_URL
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return phoneGenericUrlValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType PHONE_DTMF
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return phoneDtmfValue;
			}
		}

		/// <summary>
		/// The last property corresponds to the last field and the highest ordinal, 20.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.FunctionKeyType FORWARD_TO_TARGET
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return forwardToTargetValue;
			}
		}

		/// <summary>
		/// Empty by design. Calling any static member of a .NET type first runs its static
		/// constructor, so calling this method makes sure the instances and allValues exist without
		/// touching any constant.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void triggerStaticInitializer()
		{
		}
	}
}
