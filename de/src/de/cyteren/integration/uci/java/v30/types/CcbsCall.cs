/*
 * Holds one call record with a state, a timestamp, called and caller numbers and names, a group
 * id, peer and channel name lists, a caller flag and a duration, as a serializable RPC value
 * object. The public constructor seeds the numbers, names and group id with "", caller with
 * Boolean.FALSE and duration with 0, while id, state, timestamp and both lists stay null. equals
 * and hashCode both use the same twelve fields, so they stay consistent, and isGroupCall derives
 * its answer from groupId. .NET serialization goes through IKVM's internal Serialization helper.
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
    public class CcbsCall : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
    {
        // Java serialization checks this identifier on read, so changing it breaks reading
        // previously written CcbsCall data.
        private const long serialVersionUID = 1L;
        // Fields are protected internal, so subclasses and code in this assembly can change them
        // without going through the setters.
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal string id;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal de.cyteren.integration.uci.java.v30.values.CcbsCallState ccbsCallState;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal global::java.util.Date timestamp;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal string calledNumber;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal string calledName;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal string callerNumber;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal string callerName;
        // groupId and the four fields after it carry a minVersion argument of 30 in their RpcValue
        // attribute; the fields before it carry none.
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30})]
        protected internal string groupId;
        // Declared as a raw java.util.List; the Signature attribute records it as a list of
        // strings for Java callers. Nothing here enforces the element type.
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30}), IKVM.Attributes.SignatureAttribute("Ljava/util/List<Ljava/lang/String;>;")]
        protected internal global::java.util.List peerNames;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30}), IKVM.Attributes.SignatureAttribute("Ljava/util/List<Ljava/lang/String;>;")]
        protected internal global::java.util.List channelNames;
        // A boxed Boolean, so unlike duration it can be set to null; equals and hashCode handle
        // that case.
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30})]
        protected internal global::java.lang.Boolean caller;
        // A 64-bit long, folded into 32 bits in hashCode.
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30})]
        protected internal long duration;
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 167, 232, 80, 203, 203, 203, 235, 
        70, 235, 76, 203})]
        public CcbsCall()
        {
            // These defaults make the string getters return "" on a new call, while getPeerNames
            // and getChannelNames return null until lists are set.
            this.calledNumber = "";
            this.calledName = "";
            this.callerNumber = "";
            this.callerName = "";
            this.groupId = "";
            // caller starts as the shared Boolean.FALSE instance rather than null.
            this.caller = global::java.lang.Boolean.FALSE;
            this.duration = 0L;
        }
        public virtual string getId()
        {
            return this.id;
        }
        public virtual void setId(string id)
        {
            this.id = id;
        }
        public virtual global::de.cyteren.integration.uci.java.v30.values.CcbsCallState getCcbsCallState()
        {
            return this.ccbsCallState;
        }
        public virtual void setCcbsCallState(de.cyteren.integration.uci.java.v30.values.CcbsCallState state)
        {
            this.ccbsCallState = state;
        }
        public virtual global::java.util.Date getTimestamp()
        {
            return this.timestamp;
        }
        public virtual void setTimestamp(global::java.util.Date timestamp)
        {
            this.timestamp = timestamp;
        }
        public virtual string getCalledNumber()
        {
            return this.calledNumber;
        }
        public virtual void setCalledNumber(string calledNumber)
        {
            this.calledNumber = calledNumber;
        }
        public virtual string getCalledName()
        {
            return this.calledName;
        }
        public virtual void setCalledName(string calledName)
        {
            this.calledName = calledName;
        }
        public virtual string getCallerNumber()
        {
            return this.callerNumber;
        }
        public virtual void setCallerNumber(string callerNumber)
        {
            this.callerNumber = callerNumber;
        }
        public virtual string getCallerName()
        {
            return this.callerName;
        }
        public virtual void setCallerName(string callerName)
        {
            this.callerName = callerName;
        }
        [IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual global::java.util.List getChannelNames()
        {
            return this.channelNames;
        }
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setChannelNames(global::java.util.List channelNames)
        {
            // The list reference is stored as given, with no copy, so later changes by the caller
            // show up here and also change equals and hashCode results.
            this.channelNames = channelNames;
        }
        public virtual string getGroupId()
        {
            return this.groupId;
        }
        public virtual void setGroupId(string groupId)
        {
            this.groupId = groupId;
        }
        [IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual global::java.util.List getPeerNames()
        {
            return this.peerNames;
        }
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setPeerNames(global::java.util.List peerNames)
        {
            // Stored as given, like channelNames: the caller's list is shared, not copied.
            this.peerNames = peerNames;
        }
        // Returns the boxed value, which can be null if setCaller(null) was called.
        public virtual global::java.lang.Boolean isCaller()
        {
            return this.caller;
        }
        public virtual void setCaller(global::java.lang.Boolean caller)
        {
            this.caller = caller;
        }
        public virtual long getDuration()
        {
            return this.duration;
        }
        public virtual void setDuration(long duration)
        {
            this.duration = duration;
        }
        [IKVM.Attributes.LineNumberTableAttribute((ushort)175)]
        public virtual bool isGroupCall()
        {
            // True only when groupId is neither null nor empty: the default "" gives false, null
            // gives false, and "g1" gives true.
            return this.groupId != null && !global::java.lang.String.instancehelper_equals("", (object)this.groupId);
        }
        [IKVM.Attributes.LineNumberTableAttribute((ushort)185)]
        public override string toString()
        {
            // Produces "CcbsCall [id=..., ..., duration=...]" covering all twelve fields, with
            // null fields printed as "null" and the lists printed through their own toString.
            return new global::java.lang.StringBuilder().append("CcbsCall [id=").append(this.id).append(", ccbsCallState=").append((object)this.ccbsCallState).append(", timestamp=").append((object)this.timestamp).append(", calledNumber=").append(this.calledNumber).append(", calledName=").append(this.calledName).append(", callerNumber=").append(this.callerNumber).append(", callerName=").append(this.callerName).append(", groupId=").append(this.groupId).append(", peerNames=").append((object)this.peerNames).append(", channelName=").append((object)this.channelNames).append(", caller=").append((object)this.caller).append(", duration=").append(this.duration).append("]").toString();
        }
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        160, 84, 99, 98, 124, 124, 124, 124, 
        124, 124, 124, 119, 124, 124, 124, 124})]
        public override int hashCode()
        {
            // Each field is folded in as 31 * previous + field hash, starting from 1, with 0 for a
            // null field. The order here differs from equals, which does not matter as long as
            // both use the same fields.
            int num = 1;
            num = 31 * num + ((this.calledName == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.calledName));
            num = 31 * num + ((this.calledNumber == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.calledNumber));
            num = 31 * num + ((this.caller == null) ? 0 : this.caller.hashCode());
            num = 31 * num + ((this.callerName == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.callerName));
            num = 31 * num + ((this.callerNumber == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.callerNumber));
            num = 31 * num + ((this.ccbsCallState == null) ? 0 : this.ccbsCallState.hashCode());
            // List hash codes depend on their elements, so changing a stored list changes this
            // call's hash; a call should not be mutated while held in a hash-based collection.
            num = 31 * num + ((this.channelNames == null) ? 0 : this.channelNames.hashCode());
            // The long is folded by XOR of its high and low halves: a duration of 5 gives 5, and a
            // duration of 2^32 gives 1 (high half 1 XOR low half 0).
            num = 31 * num + (int)(this.duration ^ (long)((ulong)this.duration >> 32));
            num = 31 * num + ((this.groupId == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.groupId));
            num = 31 * num + ((this.id == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.id));
            num = 31 * num + ((this.peerNames == null) ? 0 : this.peerNames.hashCode());
            num = 31 * num + ((this.timestamp == null) ? 0 : this.timestamp.hashCode());
            return num;
        }
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        160, 108, 100, 130, 99, 130, 110, 130, 
        103, 104, 104, 130, 115, 130, 104, 104, 
        130, 115, 130, 104, 104, 130, 115, 130, 
        104, 104, 130, 115, 130, 104, 104, 130, 
        115, 130, 110, 130, 104, 104, 130, 115, 
        130, 110, 130, 104, 104, 130, 115, 130, 
        104, 104, 130, 115, 130, 104, 104, 130, 
        115, 130, 104, 104, 130, 115, 130})]
        public override bool equals(object obj)
        {
            bool result;
            // Same reference is equal at once.
            if ((object)this == obj)
            {
                result = true;
                return result;
            }
            object obj2 = obj;
            if (obj2 == null)
            {
                result = false;
                return result;
            }
            // Exact runtime type match, so a subclass instance never equals a plain CcbsCall.
            if (this.GetType() != obj.GetType())
            {
                result = false;
                return result;
            }
            global::de.cyteren.integration.uci.java.v30.types.CcbsCall ccbsCall = (global::de.cyteren.integration.uci.java.v30.types.CcbsCall)obj;
            // Every nullable field follows this pattern: both null counts as a match, only one
            // null is a mismatch, and otherwise the field's equals decides. The method returns
            // false at the first difference.
            if (this.calledName == null)
            {
                if (ccbsCall.calledName != null)
                {
                    result = false;
                    return result;
                }
            }
            else
            {
                if (!global::java.lang.String.instancehelper_equals(this.calledName, ccbsCall.calledName))
                {
                    result = false;
                    return result;
                }
            }
            if (this.calledNumber == null)
            {
                if (ccbsCall.calledNumber != null)
                {
                    result = false;
                    return result;
                }
            }
            else
            {
                if (!global::java.lang.String.instancehelper_equals(this.calledNumber, ccbsCall.calledNumber))
                {
                    result = false;
                    return result;
                }
            }
            if (this.caller == null)
            {
                if (ccbsCall.caller != null)
                {
                    result = false;
                    return result;
                }
            }
            else
            {
                if (!this.caller.equals(ccbsCall.caller))
                {
                    result = false;
                    return result;
                }
            }
            if (this.callerName == null)
            {
                if (ccbsCall.callerName != null)
                {
                    result = false;
                    return result;
                }
            }
            else
            {
                if (!global::java.lang.String.instancehelper_equals(this.callerName, ccbsCall.callerName))
                {
                    result = false;
                    return result;
                }
            }
            if (this.callerNumber == null)
            {
                if (ccbsCall.callerNumber != null)
                {
                    result = false;
                    return result;
                }
            }
            else
            {
                if (!global::java.lang.String.instancehelper_equals(this.callerNumber, ccbsCall.callerNumber))
                {
                    result = false;
                    return result;
                }
            }
            // The call state is compared by reference, so only the same state object, or null on
            // both sides, matches.
            if (this.ccbsCallState != ccbsCall.ccbsCallState)
            {
                result = false;
                return result;
            }
            if (this.channelNames == null)
            {
                if (ccbsCall.channelNames != null)
                {
                    result = false;
                    return result;
                }
            }
            else
            {
                // java.util.List equality requires the same elements in the same order, so two
                // lists with the same names in different order make the calls unequal.
                if (!this.channelNames.equals(ccbsCall.channelNames))
                {
                    result = false;
                    return result;
                }
            }
            // duration is a primitive and compared directly.
            if (this.duration != ccbsCall.duration)
            {
                result = false;
                return result;
            }
            if (this.groupId == null)
            {
                if (ccbsCall.groupId != null)
                {
                    result = false;
                    return result;
                }
            }
            else
            {
                if (!global::java.lang.String.instancehelper_equals(this.groupId, ccbsCall.groupId))
                {
                    result = false;
                    return result;
                }
            }
            if (this.id == null)
            {
                if (ccbsCall.id != null)
                {
                    result = false;
                    return result;
                }
            }
            else
            {
                if (!global::java.lang.String.instancehelper_equals(this.id, ccbsCall.id))
                {
                    result = false;
                    return result;
                }
            }
            if (this.peerNames == null)
            {
                if (ccbsCall.peerNames != null)
                {
                    result = false;
                    return result;
                }
            }
            else
            {
                if (!this.peerNames.equals(ccbsCall.peerNames))
                {
                    result = false;
                    return result;
                }
            }
            if (this.timestamp == null)
            {
                if (ccbsCall.timestamp != null)
                {
                    result = false;
                    return result;
                }
            }
            else
            {
                // java.util.Date equality compares the millisecond time values, not the object
                // identity.
                if (!this.timestamp.equals(ccbsCall.timestamp))
                {
                    result = false;
                    return result;
                }
            }
            // Reached only when all twelve fields matched.
            result = true;
            return result;
        }

        // Lets a CcbsCall be passed where the IKVM java.io.Serializable struct type is expected,
        // by placing the reference in the returned struct.
        [IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(CcbsCall o)
        {
            global::java.io.Serializable __result;
            __result.__n419d09ce27d40ccf8a2fb2a7 = o;
            return __result;
        }

        // Writes the call's state into the .NET SerializationInfo via IKVM's internal
        // Serialization.writeObject; the explicit ISerializable method below forwards here so
        // subclass overrides take effect.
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

        // Deserialization constructor; the public constructor's defaults ("", Boolean.FALSE, 0)
        // are not applied, so fields hold only what readObject restores.
        [IKVM.Attributes.HideFromJava]
        protected CcbsCall(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::ikvm.@internal.Serialization.readObject(this, info);
        }

    }
}
