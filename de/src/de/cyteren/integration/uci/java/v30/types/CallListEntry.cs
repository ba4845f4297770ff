/*
 * Holds one call-list record as a mutable value object whose fields are marked for RPC transfer
 * and which can be serialized both as a java.io.Serializable and through .NET ISerializable. The
 * public constructor gives most string fields an empty string. The id, the three dates and the two
 * enum-typed fields start as null, duration starts at 0 and calledBack at false. equals, hashCode
 * and toString each cover all nineteen fields, so a field added to the class has to be added to
 * all three to keep equal objects hashing alike. .NET serialization hands both writing and reading
 * to IKVM's internal Serialization helper.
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
    public class CallListEntry : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
    {

        // Java serialization compares this identifier when reading a stream back, so changing it
        // makes previously written CallListEntry data unreadable as this class.
        private const long serialVersionUID = 1L;
        // Every data field carries the RpcValue attribute, which is what exposes it to the RPC
        // layer; the fields are otherwise reached only through the getter and setter pairs below.
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private string id;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private string calledNumber;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private string callerNumber;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private string callDescription;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private global::java.util.Date startTime;
        // Duration is a plain int, so it defaults to 0 and can never be null, unlike the boxed or
        // reference fields around it.
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private int duration;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private de.cyteren.integration.uci.java.v30.values.CallListEntryDirection direction;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private de.cyteren.integration.uci.java.v30.values.CallListEntryResult result;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private string voicemailId;
        // groupId is the only field here whose RpcValue attribute carries an extra minVersion
        // argument of 22; the other fields pass none.
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 22})]
        private string groupId;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private string callerJabberId;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private string callPartnerAccountId;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private string answeredBy;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private string comment;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private string commentAuthor;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private global::java.util.Date commentModified;
        // A primitive bool, so it defaults to false and takes part in equals by value.
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private bool calledBack;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private string calledBackAuthor;
        [de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
        (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        private global::java.util.Date calledBackModified;
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        (byte)159, (byte)170, (byte)232, (byte)77, (byte)203, (byte)203, (byte)235, (byte)92, 
        (byte)235, (byte)70, (byte)235, (byte)70, (byte)235, (byte)70, (byte)235, (byte)70, 
        (byte)171, (byte)171, (byte)235, (byte)73})]
        public CallListEntry()
        {
            // Seeding the strings with "" means a new entry returns empty text rather than null
            // from these getters; id is not seeded and stays null until setId is called. The
            // setters accept null, so "" is only a starting value, not a guarantee.
            this.calledNumber = "";
            this.callerNumber = "";
            this.callDescription = "";
            this.voicemailId = "";
            this.groupId = "";
            this.callerJabberId = "";
            this.callPartnerAccountId = "";
            this.answeredBy = "";
            this.comment = "";
            this.commentAuthor = "";
            this.calledBackAuthor = "";
        }

        
        public virtual string getId()
        {
            return id;
        }

        
        public virtual void setId(string id)
        {
            this.id = id;
        }

        
        public virtual string getCalledNumber()
        {
            return calledNumber;
        }

        
        public virtual void setCalledNumber(string calledNumber)
        {
            this.calledNumber = calledNumber;
        }

        
        public virtual string getCallerNumber()
        {
            return callerNumber;
        }

        
        public virtual void setCallerNumber(string callerNumber)
        {
            this.callerNumber = callerNumber;
        }

        
        public virtual string getCallDescription()
        {
            return callDescription;
        }

        
        public virtual void setCallDescription(string callDescription)
        {
            this.callDescription = callDescription;
        }

        
        public virtual global::java.util.Date getStartTime()
        {
            return startTime;
        }

        
        public virtual void setStartTime(global::java.util.Date startTime)
        {
            this.startTime = startTime;
        }

        
        public virtual int getDuration()
        {
            return duration;
        }

        
        public virtual void setDuration(int duration)
        {
            this.duration = duration;
        }

        
        public virtual global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection getDirection()
        {
            return direction;
        }

        
        public virtual void setDirection(global::de.cyteren.integration.uci.java.v30.values.CallListEntryDirection direction)
        {
            this.direction = direction;
        }

        
        public virtual global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult getResult()
        {
            return result;
        }

        
        public virtual void setResult(global::de.cyteren.integration.uci.java.v30.values.CallListEntryResult result)
        {
            this.result = result;
        }

        
        public virtual string getVoicemailId()
        {
            return voicemailId;
        }

        
        public virtual void setVoicemailId(string voicemailId)
        {
            this.voicemailId = voicemailId;
        }

        
        public virtual string getGroupId()
        {
            return groupId;
        }

        
        public virtual void setGroupId(string groupId)
        {
            this.groupId = groupId;
        }

        // isGroupCall is derived from groupId rather than stored.
        [IKVM.Attributes.LineNumberTableAttribute(203)]
        public virtual bool isGroupCall()
        {
            // True only when groupId is neither null nor empty: a new entry ("") gives false,
            // setGroupId(null) gives false, and setGroupId("g1") gives true.
            return (object)this.groupId != null && !global::java.lang.String.instancehelper_equals("", (object)this.groupId);
        }

        
        public virtual string getCallerJabberId()
        {
            return callerJabberId;
        }

        
        public virtual void setCallerJabberId(string callerJabberId)
        {
            this.callerJabberId = callerJabberId;
        }

        
        public virtual string getAnsweredBy()
        {
            return answeredBy;
        }

        
        public virtual void setAnsweredBy(string answeredBy)
        {
            this.answeredBy = answeredBy;
        }

        
        public virtual string getCallPartnerAccountId()
        {
            return callPartnerAccountId;
        }

        
        public virtual void setCallPartnerAccountId(string callPartnerAccountId)
        {
            this.callPartnerAccountId = callPartnerAccountId;
        }

        
        public virtual string getComment()
        {
            return comment;
        }

        
        public virtual void setComment(string comment)
        {
            this.comment = comment;
        }

        
        public virtual string getCommentAuthor()
        {
            return commentAuthor;
        }

        
        public virtual void setCommentAuthor(string commentAuthor)
        {
            this.commentAuthor = commentAuthor;
        }

        
        public virtual global::java.util.Date getCommentModified()
        {
            return commentModified;
        }

        
        public virtual void setCommentModified(global::java.util.Date commentModified)
        {
            this.commentModified = commentModified;
        }

        
        public virtual bool isCalledBack()
        {
            return calledBack;
        }

        
        public virtual void setCalledBack(bool calledBack)
        {
            // The round trip through an int leaves the stored value equal to the argument.
            int num = calledBack ? 1 : 0;
            this.calledBack = num != 0;
        }

        
        public virtual string getCalledBackAuthor()
        {
            return calledBackAuthor;
        }

        
        public virtual void setCalledBackAuthor(string calledBackAuthor)
        {
            this.calledBackAuthor = calledBackAuthor;
        }

        
        public virtual global::java.util.Date getCalledBackModified()
        {
            return calledBackModified;
        }

        
        public virtual void setCalledBackModified(global::java.util.Date calledBackModified)
        {
            this.calledBackModified = calledBackModified;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        (byte)160, (byte)172, (byte)100, (byte)130, (byte)113, (byte)130, (byte)103, (byte)127, 
        (byte)37, (byte)118, (byte)118, (byte)118, (byte)127, (byte)25, (byte)118, (byte)118, 
        (byte)118, (byte)118, (byte)118, (byte)115, (byte)115, (byte)115, (byte)115, (byte)235, 
        (byte)50})]
        public override bool equals(object o)
        {
            // Same reference is equal at once, skipping the field-by-field comparison.
            if ((object)this == o)
            {
                return true;
            }
            object @object = o;
            // The runtime types must match exactly, so an instance of a subclass never equals a
            // plain CallListEntry even with identical fields, which keeps equals symmetric.
            if (@object == null || (object)this.GetType() != (object)o.GetType())
            {
                return false;
            }
            global::de.cyteren.integration.uci.java.v30.types.CallListEntry callListEntry = (global::de.cyteren.integration.uci.java.v30.types.CallListEntry)o;
            // The two primitives are checked first, then each reference field through
            // Objects.equals, which treats two nulls as equal but null and "" as different. A
            // default entry (calledNumber "") therefore does not equal one whose calledNumber was
            // set to null. direction and result are compared by reference, not with equals.
            return this.duration == callListEntry.duration && this.calledBack == callListEntry.calledBack && global::java.util.Objects.equals((object)this.id, (object)callListEntry.id) && global::java.util.Objects.equals((object)this.calledNumber, (object)callListEntry.calledNumber) && global::java.util.Objects.equals((object)this.callerNumber, (object)callListEntry.callerNumber) && global::java.util.Objects.equals((object)this.callDescription, (object)callListEntry.callDescription) && global::java.util.Objects.equals((object)this.startTime, (object)callListEntry.startTime) && (object)this.direction == (object)callListEntry.direction && (object)this.result == (object)callListEntry.result && global::java.util.Objects.equals((object)this.voicemailId, (object)callListEntry.voicemailId) && global::java.util.Objects.equals((object)this.groupId, (object)callListEntry.groupId) && global::java.util.Objects.equals((object)this.callerJabberId, (object)callListEntry.callerJabberId) && global::java.util.Objects.equals((object)this.callPartnerAccountId, (object)callListEntry.callPartnerAccountId) && global::java.util.Objects.equals((object)this.comment, (object)callListEntry.comment) && global::java.util.Objects.equals((object)this.commentAuthor, (object)callListEntry.commentAuthor) && global::java.util.Objects.equals((object)this.commentModified, (object)callListEntry.commentModified) && global::java.util.Objects.equals((object)this.calledBackAuthor, (object)callListEntry.calledBackAuthor) && global::java.util.Objects.equals((object)this.calledBackModified, (object)callListEntry.calledBackModified)
                && global::java.util.Objects.equals((object)this.answeredBy, (object)callListEntry.answeredBy);
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        (byte)160, (byte)198, (byte)159, (byte)160, (byte)67, (byte)31, (byte)5})]
        public override int hashCode()
        {
            // The array holds the same nineteen fields that equals compares, so equal entries
            // always produce equal hashes. The order only changes the resulting number.
            object[] thisArr = new object[19];
            thisArr[0] = this.id;
            thisArr[1] = this.calledNumber;
            thisArr[2] = this.callerNumber;
            thisArr[3] = this.callDescription;
            thisArr[4] = this.startTime;
            // duration and calledBack are boxed so they can sit in the object array; the boxed
            // Integer hashes to the int itself.
            thisArr[5] = global::java.lang.Integer.valueOf(this.duration);
            thisArr[6] = this.direction;
            thisArr[7] = this.result;
            thisArr[8] = this.voicemailId;
            thisArr[9] = this.groupId;
            thisArr[10] = this.callerJabberId;
            thisArr[11] = this.callPartnerAccountId;
            thisArr[12] = this.comment;
            thisArr[13] = this.commentAuthor;
            thisArr[14] = this.commentModified;
            thisArr[15] = global::java.lang.Boolean.valueOf(this.calledBack);
            thisArr[16] = this.calledBackAuthor;
            thisArr[17] = this.calledBackModified;
            thisArr[18] = this.answeredBy;

            // Objects.hash folds the array as 31 * previous + element hash, starting from 1, with
            // 0 for null elements. A mutated field changes the hash, so an entry should not be
            // changed while it is a key in a hash-based collection.
            return global::java.util.Objects.hash(thisArr);
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        (byte)160, (byte)205, (byte)107, (byte)119, (byte)119, (byte)119, (byte)119, (byte)119, 
        (byte)119, (byte)119, (byte)119, (byte)119, (byte)119, (byte)119, (byte)119, (byte)119, 
        (byte)119, (byte)119, (byte)119, (byte)119, (byte)119, (byte)119, (byte)105})]
        public override string toString()
        {
            // The result reads "CallListEntry [id=..., calledNumber=..., ..., answeredBy=...]",
            // with a null field printed as "null" and an empty string printed as nothing after its
            // "=".
            global::java.lang.StringBuilder @new = new global::java.lang.StringBuilder("CallListEntry [");

            @new.append("id=").append(this.id);
            @new.append(", calledNumber=").append(this.calledNumber);
            @new.append(", callerNumber=").append(this.callerNumber);
            @new.append(", callDescription=").append(this.callDescription);
            @new.append(", startTime=").append((object)this.startTime);
            @new.append(", duration=").append(this.duration);
            @new.append(", direction=").append((object)this.direction);
            @new.append(", result=").append((object)this.result);
            @new.append(", voicemailId=").append(this.voicemailId);
            @new.append(", groupId=").append(this.groupId);
            @new.append(", callerJabberId=").append(this.callerJabberId);
            @new.append(", callPartnerAccountId=").append(this.callPartnerAccountId);
            @new.append(", comment=").append(this.comment);
            @new.append(", commentAuthor=").append(this.commentAuthor);
            @new.append(", commentModified=").append((object)this.commentModified);
            @new.append(", calledBack=").append(this.calledBack);
            @new.append(", calledBackAuthor=").append(this.calledBackAuthor);
            @new.append(", calledBackModified=").append((object)this.calledBackModified);
            @new.append(", answeredBy=").append(this.answeredBy);
            @new.append(']');

            return @new.toString();
        }

        // Lets a CallListEntry be passed wherever the IKVM java.io.Serializable struct type is
        // expected, by placing the reference in the returned struct.
        [IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(CallListEntry o)
        {
            global::java.io.Serializable __result;

            __result.__n419d09ce27d40ccf8a2fb2a7 = o;

            return __result;
        }

        // Writes the object's state into the .NET SerializationInfo through IKVM's internal
        // Serialization.writeObject. It is virtual so a subclass can extend it.
        [global::System.Security.SecurityCritical]
        [IKVM.Attributes.HideFromJava]
        protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {

            global::ikvm.@internal.Serialization.writeObject(this, info);
        }

        // The explicit ISerializable implementation only forwards to the protected virtual method,
        // so an override in a subclass is honoured.
        void ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        // Deserialization constructor paired with GetObjectData. It does not run the public
        // constructor's body, so the "" defaults are not applied here and the fields hold only
        // what readObject restores.
        [IKVM.Attributes.HideFromJava]
        protected CallListEntry(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::ikvm.@internal.Serialization.readObject(this, info);
        }

    }
}
