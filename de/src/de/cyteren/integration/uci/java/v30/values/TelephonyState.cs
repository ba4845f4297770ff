/*
 * Models five telephony states as Java-style enum instances that carry nothing beyond a name and
 * an ordinal. The static constructor assigns UNAVAILABLE through QUEUE_PAUSE the ordinals 0 to 4
 * and then snapshots them into allValues. values() returns a copy in that order, and valueOf finds
 * a state by its upper-case name. The static properties give .NET code access to the same shared
 * instances.
 */
namespace de.cyteren.integration.uci.java.v30.values
{
    [global::System.Serializable]
    public sealed class TelephonyState : global::java.lang.Enum
    {
        internal static TelephonyState unavailableConstant;
        internal static TelephonyState availableConstant;
        internal static TelephonyState ringingConstant;
        internal static TelephonyState activeConstant;
        internal static TelephonyState queuePauseConstant;

        private static TelephonyState[] allValues;

        /// <summary>
        /// The constructor is private, so outside code cannot create further states, and here only
        /// the static constructor calls it.
        /// </summary>
        private TelephonyState(string name, int ordinal) : base(name, ordinal)
        {
        }

        private static TelephonyState[] createValues()
        {
            return new TelephonyState[] { unavailableConstant, availableConstant, ringingConstant, activeConstant, queuePauseConstant };
        }

        public static TelephonyState[] values()
        {
            // Returns a copy so that callers can reorder or overwrite the result without affecting
            // the shared array.
            return (TelephonyState[])allValues.Clone();
        }

        public static TelephonyState valueOf(string name)
        {
            // Names are the upper-case strings given in the static constructor. "QUEUE_PAUSE"
            // works, but "queuePause" makes java.lang.Enum.valueOf throw.
            return (TelephonyState)global::java.lang.Enum.valueOf(global::IKVM.Runtime.ClassLiteral<TelephonyState>.Value, name);
        }

        static TelephonyState()
        {
            unavailableConstant = new TelephonyState("UNAVAILABLE", 0);
            availableConstant = new TelephonyState("AVAILABLE", 1);
            ringingConstant = new TelephonyState("RINGING", 2);
            activeConstant = new TelephonyState("ACTIVE", 3);
            queuePauseConstant = new TelephonyState("QUEUE_PAUSE", 4);
            // This must come after the five assignments, so that createValues captures real
            // instances rather than nulls.
            allValues = createValues();
        }

        public static TelephonyState UNAVAILABLE
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return unavailableConstant; }
        }

        public static TelephonyState AVAILABLE
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return availableConstant; }
        }

        public static TelephonyState RINGING
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return ringingConstant; }
        }

        public static TelephonyState ACTIVE
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return activeConstant; }
        }

        public static TelephonyState QUEUE_PAUSE
        {
            [global::IKVM.Attributes.HideFromJava]
            get { return queuePauseConstant; }
        }

        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            /// <summary>
            /// These are declared in ordinal order, so (int)__Enum.QUEUE_PAUSE is 4, the same as
            /// QUEUE_PAUSE.ordinal().
            /// </summary>
            UNAVAILABLE,
            AVAILABLE,
            RINGING,
            ACTIVE,
            QUEUE_PAUSE,
        }
    }
}
