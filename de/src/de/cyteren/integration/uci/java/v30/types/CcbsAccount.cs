/*
 * Wraps a single CcbsAccountState value as a serializable RPC value object with getter, setter,
 * toString, equals and hashCode. Equality and hashing depend on that state alone, and a new
 * instance starts with it null. As with the other types here, .NET serialization goes through
 * IKVM's internal Serialization helper.
 */
using System;
using System.Runtime.Serialization;

namespace de.cyteren.integration.uci.java.v30.types
{
    [Serializable]
    [de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;"})]
    [IKVM.Attributes.ImplementsAttribute(new string[] {
        "java.io.Serializable"})]
    public class CcbsAccount : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
    { 
        // Java serialization checks this identifier on read, so changing it breaks reading
        // previously written CcbsAccount data.
        private const long serialVersionUID = 1L;
        // protected internal makes the state reachable from subclasses and from this assembly, not
        // just through the accessors.
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal de.cyteren.integration.uci.java.v30.values.CcbsAccountState ccbsAccountState;
        // The constructor sets nothing, so ccbsAccountState is null until setCcbsAccountState is
        // called.
        [IKVM.Attributes.LineNumberTableAttribute((ushort)23)]
        public CcbsAccount()
        {
        }
        [IKVM.Attributes.LineNumberTableAttribute((ushort)32)]
        public override string toString()
        {
            // An unset account prints as "CcbsAccount [ccbsAccountState=null]".
            return new global::java.lang.StringBuilder().append("CcbsAccount [ccbsAccountState=").append((object)this.ccbsAccountState).append("]").toString();
        }
        public virtual global::de.cyteren.integration.uci.java.v30.values.CcbsAccountState getCcbsAccountState()
        {
            return this.ccbsAccountState;
        }
        // No check is made on the argument, so null is accepted and simply clears the state.
        public virtual void setCcbsAccountState(de.cyteren.integration.uci.java.v30.values.CcbsAccountState state)
        {
            this.ccbsAccountState = state;
        }
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 187, 99, 98, 124})]
        public override int hashCode()
        {
            int num = 1;
            // Starting from 1 gives 31 * 1 + state hash; with a null state the result is 31.
            num = 31 * num + ((this.ccbsAccountState == null) ? 0 : this.ccbsAccountState.hashCode());
            return num;
        }
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            3, 100, 130, 99, 130, 110, 130, 103, 
            110, 130})]
        public override bool equals(object obj)
        {
            if ((object)this == obj)
            {
                return true;
            }
            object obj2 = obj;
            if (obj2 == null)
            {
                return false;
            }
            // Exact runtime type match, so a subclass instance is never equal to a plain
            // CcbsAccount.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }
            global::de.cyteren.integration.uci.java.v30.types.CcbsAccount ccbsAccount = (global::de.cyteren.integration.uci.java.v30.types.CcbsAccount)obj;
            // The states are compared by reference, so two accounts match only when both hold the
            // same state object or both hold null.
            if (this.ccbsAccountState != ccbsAccount.ccbsAccountState)
            {
                return false;
            }
            return true;
        }

        [IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(CcbsAccount o)
        {
            global::java.io.Serializable __result;

            __result.__n419d09ce27d40ccf8a2fb2a7 = o;

            return __result;
        }

        // Writes the state into the .NET SerializationInfo through IKVM's internal
        // Serialization.writeObject; the explicit interface method below forwards here.
        [global::System.Security.SecurityCritical]
        [IKVM.Attributes.HideFromJava]
        protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {

            global::ikvm.@internal.Serialization.writeObject(this, info);
        }

        void ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        // Deserialization constructor; the state comes only from readObject, not from the public
        // constructor.
        [IKVM.Attributes.HideFromJava]
        protected CcbsAccount(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
