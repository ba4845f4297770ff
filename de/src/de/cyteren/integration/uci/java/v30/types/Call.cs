/*
 * Holds the details of one telephone call as a value object that an RPC layer can carry and that
 * can be serialized through both Java and .NET serialization. The public constructor fills most
 * fields with empty or false defaults and sets an empty concurrent map for free-form call data,
 * and getters and setters then read and replace fields one by one. The equals and hashCode methods
 * both cover the same 32 instance fields, so two calls match only when every field matches. The
 * toString method lists every field and then formats the call-data entries through a small nested
 * function object. Fields without a default stay null until a setter or deserialization fills
 * them.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::ikvm.extensions;
    using global::java.lang;
    
    
    /// <summary>
    /// The class carries the RPC value-object marker and implements both the Java Serializable
    /// interface and .NET ISerializable. The .NET side is served by GetObjectData and the protected
    /// (SerializationInfo, StreamingContext) constructor near the end of the class.
    /// </summary>
    [Serializable()]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] {
            ((byte)64), 
            "Lde/cyteren/com/rpc/annotation/RpcValueObject;"})]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
            "java.io.Serializable"})]
    public class Call : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
    {
        
        // This is the stream version identifier for Java serialization of this class. Changing it
        // makes previously written streams incompatible.
        private const long serialVersionUID = 1L;
        
        // The call identifier. The constructor gives it no value, so it is null until setId runs
        // or deserialization sets it. Both equals and hashCode treat null as a legal value.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal string id;
        
        // The state is null on a fresh instance. The equals method compares it by reference, not
        // through an equals call.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal global::de.cyteren.integration.uci.java.v30.values.CallState state;
        
        // The timestamp is also null until set. It holds a mutable java.util.Date that is shared
        // with the caller, not copied.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal global::java.util.Date timestamp;
        
        // This field and the next three name and number strings start as empty strings in the
        // constructor, so a fresh call never returns null from their getters.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal string calledNumber;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal string calledName;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal string callerNumber;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
        protected internal string callerName;
        
        // Unlike the fields above, this RPC value carries a minVersion of 22. The constructor sets
        // it to an empty string, and isGroupCall tests it for null or empty.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(22))})]
        protected internal string groupId;
        
        // This list of strings (minVersion 30) has no default, so it is null until setPeerNames
        // stores a list. The list is stored as given.
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Ljava/lang/String;>;")]
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal global::java.util.List peerNames;
        
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Ljava/lang/String;>;")]
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal global::java.util.List channelNames;
        
        // Like peerNames and channelNames, this list is null on a fresh call and is kept by
        // reference.
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Ljava/lang/String;>;")]
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal global::java.util.List sipCallIds;
        
        // This is a boxed Boolean, so it has three possible values: TRUE, FALSE and null. The
        // constructor starts it at FALSE, but setCaller(null) is accepted.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal global::java.lang.Boolean caller;
        
        // The connected timestamp has no default, unlike timestamp's siblings, so it is null until
        // the call is marked connected through the setter.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal global::java.util.Date connectedTimestamp;
        
        // This field, recorder and recordOwner are boxed Booleans. Each starts at FALSE but can be
        // set to null.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal global::java.lang.Boolean recorded;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal global::java.lang.Boolean recorder;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal global::java.lang.Boolean recordOwner;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal string avatarHash;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal string doorlineCamUrl;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal string doorlineDtmfCode;
        
        // This boxed Integer has no default and stays null until set.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal global::java.lang.Integer doorlineImageProviderId;
        
        // The constructor starts this at ForwardType.NONE. The equals method compares it by
        // reference.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal global::de.cyteren.integration.uci.java.v30.values.ForwardType forwardType;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal string forwarderCallerIdName;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal string forwarderCallerIdNumber;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal string conferenceRoomId;
        
        // These primitive flags (conferenceAdmin, internalCall and consultationCall) cannot be
        // null. They default to false, and hashCode counts each one as 1 or 0.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal bool conferenceAdmin;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal string referenceOfConsultation;
        
        // A primitive long that starts at 0. The hashCode method folds its high and low 32-bit
        // halves into one int.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal long duration;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal bool internalCall;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal bool consultationCall;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal string jabberId;
        
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal string accountId;
        
        // This map holds string keys and string values. The constructor sets it to an empty
        // ConcurrentHashMap, and setCallData only accepts a ConcurrentMap. The toString method
        // reads it without a null check, so it must be non-null when toString runs.
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;")]
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] {
                ((byte)64), 
                "Lde/cyteren/com/rpc/annotation/RpcValue;", 
                "minVersion", 
                ((int)(30))})]
        protected internal global::java.util.Map callData;
        
        // Formats one call-data entry as a quoted key, an equals sign and a quoted value. For
        // example, the key "lang" with the value "de" gives 'lang'='de'. The method is reached
        // only through EntryFormatter.apply, which toString uses.
        [global::IKVM.Attributes.LineNumberTableAttribute(((ushort)(620)))]
        [global::IKVM.Attributes.ModifiersAttribute(((global::IKVM.Attributes.Modifiers)(4106)))]
        private static string formatEntry(global::java.util.Map.Entry entry)
        {
            // Both key and value are cast to string, so an entry whose key or value is not a
            // string makes the cast fail. A null value is appended as the text null by the Java
            // StringBuilder.
            return new global::java.lang.StringBuilder().append("\'").append(((string)(object)entry.getKey())).append("\'=\'").append(((string)(object)entry.getValue())).append("\'").toString();
        }
        
        // Builds a call with defaults: empty strings for the text fields, FALSE for the boxed
        // flags, false or 0 for the primitives, ForwardType.NONE, and an empty concurrent
        // call-data map. The fields id, state, timestamp, connectedTimestamp,
        // doorlineImageProviderId and the three lists get no value here and stay null.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 172, 232, 80, 203, 203, 203, 235, 
                70, 235, 80, 235, 72, 203, 203, 203, 
                203, 203, 235, 72, 203, 203, 203, 203, 
                199, 203, 200, 199, 199, 203, 203})]
        public Call() : 
                base()
        {
            // Empty strings rather than null mean a fresh call reports isGroupCall() as false, and
            // its getters return text that can be used at once.
            this.calledNumber = "";
            this.calledName = "";
            this.callerNumber = "";
            this.callerName = "";
            this.groupId = "";
            // The shared Boolean.FALSE instance is used, so equals and hashCode see the same value
            // as any other FALSE.
            this.caller = global::java.lang.Boolean.FALSE;
            this.recorded = global::java.lang.Boolean.FALSE;
            this.recorder = global::java.lang.Boolean.FALSE;
            this.recordOwner = global::java.lang.Boolean.FALSE;
            this.avatarHash = "";
            this.doorlineCamUrl = "";
            this.doorlineDtmfCode = "";
            this.forwardType = global::de.cyteren.integration.uci.java.v30.values.ForwardType.NONE;
            this.forwarderCallerIdName = "";
            this.forwarderCallerIdNumber = "";
            this.conferenceRoomId = "";
            this.conferenceAdmin = false;
            this.referenceOfConsultation = "";
            this.duration = 0L;
            this.internalCall = false;
            this.consultationCall = false;
            this.jabberId = "";
            this.accountId = "";
            // ConcurrentHashMap rejects null keys and null values, so putting a null through
            // getCallData() throws a NullPointerException.
            this.callData = new global::java.util.concurrent.ConcurrentHashMap();
        }
        
        // Returns the stored Date itself. Mutating it changes this call's equals and hashCode
        // results.
        public virtual global::java.util.Date getConnectedTimestamp()
        {
            return this.connectedTimestamp;
        }
        
        public virtual void setConnectedTimestamp(global::java.util.Date connectedTimestamp)
        {
            this.connectedTimestamp = connectedTimestamp;
        }
        
        public virtual string getId()
        {
            return this.id;
        }
        
        // The id is stored as given. Null is allowed and is handled by equals and hashCode.
        public virtual void setId(string id)
        {
            this.id = id;
        }
        
        public virtual global::de.cyteren.integration.uci.java.v30.values.CallState getState()
        {
            return this.state;
        }
        
        // The state is stored as given. Because equals compares it by reference, two calls match
        // only if they hold the very same state instance or both hold null.
        public virtual void setState(global::de.cyteren.integration.uci.java.v30.values.CallState state)
        {
            this.state = state;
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
        
        // Returns the live list, not a copy. Changes made through it show up in equals, hashCode
        // and toString.
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual global::java.util.List getChannelNames()
        {
            return this.channelNames;
        }
        
        // Keeps the caller's list by reference, so later changes the caller makes to that list
        // change this call as well.
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setChannelNames(global::java.util.List channelNames)
        {
            this.channelNames = channelNames;
        }
        
        public virtual string getGroupId()
        {
            return this.groupId;
        }
        
        // Setting null or "" makes isGroupCall() return false. Any other string makes it return
        // true.
        public virtual void setGroupId(string groupId)
        {
            this.groupId = groupId;
        }
        
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual global::java.util.List getPeerNames()
        {
            return this.peerNames;
        }
        
        // The peer list is kept by reference, just like the channel list.
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setPeerNames(global::java.util.List peerNames)
        {
            this.peerNames = peerNames;
        }
        
        // Reports whether a non-empty group id is present. For example, groupId "g1" gives true,
        // while the constructor default "" or a null gives false.
        [global::IKVM.Attributes.LineNumberTableAttribute(((ushort)(252)))]
        public virtual bool isGroupCall()
        {
            // The C# == operator on strings compares their contents, so this matches any empty
            // string, not just one particular instance.
            return ((this.groupId != null) 
                        && !("" == this.groupId));
        }
        
        // Null is accepted, which makes isRecorder() return null instead of TRUE or FALSE.
        public virtual void setRecorder(global::java.lang.Boolean recorder)
        {
            this.recorder = recorder;
        }
        
        public virtual void setRecorded(global::java.lang.Boolean recorded)
        {
            this.recorded = recorded;
        }
        
        public virtual void setRecordOwner(global::java.lang.Boolean recordOwner)
        {
            this.recordOwner = recordOwner;
        }
        
        public virtual string getAvatarHash()
        {
            return this.avatarHash;
        }
        
        public virtual void setAvatarHash(string avatarHash)
        {
            this.avatarHash = avatarHash;
        }
        
        public virtual string getDoorlineCamUrl()
        {
            return this.doorlineCamUrl;
        }
        
        public virtual void setDoorlineCamUrl(string doorlineCamUrl)
        {
            this.doorlineCamUrl = doorlineCamUrl;
        }
        
        public virtual string getDoorlineDtmfCode()
        {
            return this.doorlineDtmfCode;
        }
        
        public virtual void setDoorlineDtmfCode(string doorlineDtmfCode)
        {
            this.doorlineDtmfCode = doorlineDtmfCode;
        }
        
        public virtual global::java.lang.Integer getDoorlineImageProviderId()
        {
            return this.doorlineImageProviderId;
        }
        
        public virtual void setDoorlineImageProviderId(global::java.lang.Integer doorlineImageProviderId)
        {
            this.doorlineImageProviderId = doorlineImageProviderId;
        }
        
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual global::java.util.List getSipCallIds()
        {
            return this.sipCallIds;
        }
        
        // The SIP call-id list is stored by reference, the same way as peerNames and channelNames.
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setSipCallIds(global::java.util.List sipCallIds)
        {
            this.sipCallIds = sipCallIds;
        }
        
        // Returns the boxed flag, which may be null if setCaller(null) was called. A caller that
        // unboxes the result must handle null.
        public virtual global::java.lang.Boolean isCaller()
        {
            return this.caller;
        }
        
        public virtual void setCaller(global::java.lang.Boolean caller)
        {
            this.caller = caller;
        }
        
        public virtual global::de.cyteren.integration.uci.java.v30.values.ForwardType getForwardType()
        {
            return this.forwardType;
        }
        
        // Null is accepted. Both equals and hashCode treat a null forward type as a value of its
        // own.
        public virtual void setForwardType(global::de.cyteren.integration.uci.java.v30.values.ForwardType forwardType)
        {
            this.forwardType = forwardType;
        }
        
        public virtual string getForwarderCallerIdName()
        {
            return this.forwarderCallerIdName;
        }
        
        public virtual void setForwarderCallerIdName(string forwarderCallerIdName)
        {
            this.forwarderCallerIdName = forwarderCallerIdName;
        }
        
        public virtual string getForwarderCallerIdNumber()
        {
            return this.forwarderCallerIdNumber;
        }
        
        public virtual void setForwarderCallerIdNumber(string forwarderCallerIdNumber)
        {
            this.forwarderCallerIdNumber = forwarderCallerIdNumber;
        }
        
        public virtual string getConferenceRoomId()
        {
            return this.conferenceRoomId;
        }
        
        public virtual void setConferenceRoomId(string conferenceRoomId)
        {
            this.conferenceRoomId = conferenceRoomId;
        }
        
        // Like isCaller, this and the next two getters return boxed Booleans that start at FALSE
        // but may be null.
        public virtual global::java.lang.Boolean isRecorder()
        {
            return this.recorder;
        }
        
        public virtual global::java.lang.Boolean isRecorded()
        {
            return this.recorded;
        }
        
        public virtual global::java.lang.Boolean isRecordOwner()
        {
            return this.recordOwner;
        }
        
        public virtual bool isConferenceAdmin()
        {
            return this.conferenceAdmin;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(((ushort)(523)))]
        public virtual void setConferenceAdmin(bool conferenceAdmin)
        {
            bool value = conferenceAdmin ? true : false;
            this.conferenceAdmin = value;
        }
        
        public virtual long getDuration()
        {
            return this.duration;
        }
        
        // Stores the value unchanged. No check is made on range or sign.
        public virtual void setDuration(long duration)
        {
            this.duration = duration;
        }
        
        public virtual bool isConsultationCall()
        {
            return this.consultationCall;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(((ushort)(549)))]
        public virtual void setConsultationCall(bool consultationCall)
        {
            bool value = consultationCall ? true : false;
            this.consultationCall = value;
        }
        
        public virtual string getReferenceOfConsultation()
        {
            return this.referenceOfConsultation;
        }
        
        public virtual void setReferenceOfConsultation(string referenceOfConsultation)
        {
            this.referenceOfConsultation = referenceOfConsultation;
        }
        
        public virtual string getJabberId()
        {
            return this.jabberId;
        }
        
        public virtual void setJabberId(string jabberId)
        {
            this.jabberId = jabberId;
        }
        
        public virtual bool isInternalCall()
        {
            return this.internalCall;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(((ushort)(575)))]
        public virtual void setInternalCall(bool internalCall)
        {
            bool value = internalCall ? true : false;
            this.internalCall = value;
        }
        
        // The parameter type limits this setter to concurrent maps. The reference is kept as
        // given, and null is accepted even though toString then cannot list the entries.
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/concurrent/ConcurrentMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        public virtual void setCallData(global::java.util.concurrent.ConcurrentMap callData)
        {
            this.callData = callData;
        }
        
        // Returns the live map, not a copy. Adding or removing entries through it changes equals
        // and hashCode, so a call should not be mutated while it is a key in a hash-based
        // collection.
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;")]
        public virtual global::java.util.Map getCallData()
        {
            return this.callData;
        }
        
        // Two calls are equal when every one of the 32 instance fields matches. The cheap
        // primitive fields are compared first, and then each reference field is compared in a
        // null-safe way. When adding a field, extend this method and hashCode together, or the two
        // will disagree.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                161, 68, 100, 130, 104, 162, 135, 110, 
                130, 110, 130, 110, 130, 110, 130, 127, 
                6, 130, 110, 130, 127, 6, 130, 127, 6, 
                130, 127, 6, 130, 127, 6, 130, 127, 6, 
                130, 127, 6, 130, 127, 6, 130, 127, 6, 
                130, 127, 6, 130, 127, 6, 130, 127, 6, 
                130, 127, 6, 130, 127, 6, 130, 127, 6, 
                130, 110, 130, 127, 6, 130, 127, 6, 130, 
                127, 6, 130, 127, 6, 130, 127, 6, 130, 
                127, 6, 130})]
        public override bool equals(object o)
        {
            // An identical reference returns true at once, without comparing any fields.
            if (((object)this) == o)
            {
                return true;
            }
            // The is-test is false for null, so equals(null) returns false. An instance of a
            // subclass of Call passes this test.
            if (!(o is Call))
            {
                return false;
            }
            Call other = ((Call)o);
            // The four primitive fields are checked before any reference field, so a mismatch here
            // exits without walking the object fields.
            if (this.conferenceAdmin != other.conferenceAdmin)
            {
                return false;
            }
            if (this.duration != other.duration)
            {
                return false;
            }
            if (this.internalCall != other.internalCall)
            {
                return false;
            }
            if (this.consultationCall != other.consultationCall)
            {
                return false;
            }
            // This is the null-safe pattern repeated for each reference field: two nulls match,
            // null against non-null does not match, and otherwise the field's own equals decides.
            if (this.id != null)
            {
                if (!this.id.equals(other.id))
                {
                    return false;
                }
            }
            else if (other.id != null)
            {
                return false;
            }
            // The state is compared by reference, not with equals.
            if (this.state != other.state)
            {
                return false;
            }
            if (this.timestamp != null)
            {
                if (!this.timestamp.equals(other.timestamp))
                {
                    return false;
                }
            }
            else if (other.timestamp != null)
            {
                return false;
            }
            if (this.calledNumber != null)
            {
                if (!this.calledNumber.equals(other.calledNumber))
                {
                    return false;
                }
            }
            else if (other.calledNumber != null)
            {
                return false;
            }
            if (this.calledName != null)
            {
                if (!this.calledName.equals(other.calledName))
                {
                    return false;
                }
            }
            else if (other.calledName != null)
            {
                return false;
            }
            if (this.callerNumber != null)
            {
                if (!this.callerNumber.equals(other.callerNumber))
                {
                    return false;
                }
            }
            else if (other.callerNumber != null)
            {
                return false;
            }
            if (this.callerName != null)
            {
                if (!this.callerName.equals(other.callerName))
                {
                    return false;
                }
            }
            else if (other.callerName != null)
            {
                return false;
            }
            if (this.groupId != null)
            {
                if (!this.groupId.equals(other.groupId))
                {
                    return false;
                }
            }
            else if (other.groupId != null)
            {
                return false;
            }
            // List equality follows the Java List contract: same length and equal elements in the
            // same order. A null list differs from an empty list.
            if (this.peerNames != null)
            {
                if (!this.peerNames.equals(other.peerNames))
                {
                    return false;
                }
            }
            else if (other.peerNames != null)
            {
                return false;
            }
            if (this.channelNames != null)
            {
                if (!this.channelNames.equals(other.channelNames))
                {
                    return false;
                }
            }
            else if (other.channelNames != null)
            {
                return false;
            }
            if (this.sipCallIds != null)
            {
                if (!this.sipCallIds.equals(other.sipCallIds))
                {
                    return false;
                }
            }
            else if (other.sipCallIds != null)
            {
                return false;
            }
            // Boxed Booleans are compared through equals, so TRUE, FALSE and null are three
            // distinct values here.
            if (this.caller != null)
            {
                if (!this.caller.equals(other.caller))
                {
                    return false;
                }
            }
            else if (other.caller != null)
            {
                return false;
            }
            if (this.connectedTimestamp != null)
            {
                if (!this.connectedTimestamp.equals(other.connectedTimestamp))
                {
                    return false;
                }
            }
            else if (other.connectedTimestamp != null)
            {
                return false;
            }
            if (this.recorded != null)
            {
                if (!this.recorded.equals(other.recorded))
                {
                    return false;
                }
            }
            else if (other.recorded != null)
            {
                return false;
            }
            if (this.recorder != null)
            {
                if (!this.recorder.equals(other.recorder))
                {
                    return false;
                }
            }
            else if (other.recorder != null)
            {
                return false;
            }
            if (this.recordOwner != null)
            {
                if (!this.recordOwner.equals(other.recordOwner))
                {
                    return false;
                }
            }
            else if (other.recordOwner != null)
            {
                return false;
            }
            if (this.avatarHash != null)
            {
                if (!this.avatarHash.equals(other.avatarHash))
                {
                    return false;
                }
            }
            else if (other.avatarHash != null)
            {
                return false;
            }
            if (this.doorlineCamUrl != null)
            {
                if (!this.doorlineCamUrl.equals(other.doorlineCamUrl))
                {
                    return false;
                }
            }
            else if (other.doorlineCamUrl != null)
            {
                return false;
            }
            if (this.doorlineDtmfCode != null)
            {
                if (!this.doorlineDtmfCode.equals(other.doorlineDtmfCode))
                {
                    return false;
                }
            }
            else if (other.doorlineDtmfCode != null)
            {
                return false;
            }
            if (this.doorlineImageProviderId != null)
            {
                if (!this.doorlineImageProviderId.equals(other.doorlineImageProviderId))
                {
                    return false;
                }
            }
            else if (other.doorlineImageProviderId != null)
            {
                return false;
            }
            // The forward type is compared by reference, like state.
            if (this.forwardType != other.forwardType)
            {
                return false;
            }
            if (this.forwarderCallerIdName != null)
            {
                if (!this.forwarderCallerIdName.equals(other.forwarderCallerIdName))
                {
                    return false;
                }
            }
            else if (other.forwarderCallerIdName != null)
            {
                return false;
            }
            if (this.forwarderCallerIdNumber != null)
            {
                if (!this.forwarderCallerIdNumber.equals(other.forwarderCallerIdNumber))
                {
                    return false;
                }
            }
            else if (other.forwarderCallerIdNumber != null)
            {
                return false;
            }
            if (this.conferenceRoomId != null)
            {
                if (!this.conferenceRoomId.equals(other.conferenceRoomId))
                {
                    return false;
                }
            }
            else if (other.conferenceRoomId != null)
            {
                return false;
            }
            if (this.referenceOfConsultation != null)
            {
                if (!this.referenceOfConsultation.equals(other.referenceOfConsultation))
                {
                    return false;
                }
            }
            else if (other.referenceOfConsultation != null)
            {
                return false;
            }
            if (this.jabberId != null)
            {
                if (!this.jabberId.equals(other.jabberId))
                {
                    return false;
                }
            }
            else if (other.jabberId != null)
            {
                return false;
            }
            // Map equality follows the Java Map contract, which ignores iteration order and
            // compares the entry sets. An empty map differs from a null one.
            if (this.callData != null)
            {
                if (!this.callData.equals(other.callData))
                {
                    return false;
                }
            }
            else if (other.callData != null)
            {
                return false;
            }
            // The final field decides the result directly: both null gives true, and otherwise
            // String.equals gives the answer.
            if (this.accountId == null)
            {
                return (other.accountId == null);
            }
            else
            {
                return this.accountId.equals(other.accountId);
            }
        }
        
        // Combines all 32 fields in a fixed order as result = 31 * result + fieldHash, with 0 for
        // a null field. It uses the same fields as equals, so equal calls give equal hashes.
        // Reordering these steps changes every hash value.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                161, 176, 119, 124, 124, 124, 124, 124, 
                124, 124, 124, 124, 124, 124, 124, 124, 
                124, 124, 124, 124, 124, 124, 124, 124, 
                124, 124, 124, 114, 124, 119, 114, 114, 
                124, 124, 124})]
        public override int hashCode()
        {
            // The hash is seeded with the id's hash, or 0 for null. For example, if id is null and
            // state is null, the result is still 0 after two steps.
            int result = ((this.id == null) 
                        ? 0 
                        : this.id.hashCode());
            result = ((31 * result) 
                        + ((this.state == null) 
                            ? 0 
                            : this.state.hashCode()));
            result = ((31 * result) 
                        + ((this.timestamp == null) 
                            ? 0 
                            : this.timestamp.hashCode()));
            result = ((31 * result) 
                        + ((this.calledNumber == null) 
                            ? 0 
                            : this.calledNumber.hashCode()));
            result = ((31 * result) 
                        + ((this.calledName == null) 
                            ? 0 
                            : this.calledName.hashCode()));
            result = ((31 * result) 
                        + ((this.callerNumber == null) 
                            ? 0 
                            : this.callerNumber.hashCode()));
            result = ((31 * result) 
                        + ((this.callerName == null) 
                            ? 0 
                            : this.callerName.hashCode()));
            result = ((31 * result) 
                        + ((this.groupId == null) 
                            ? 0 
                            : this.groupId.hashCode()));
            result = ((31 * result) 
                        + ((this.peerNames == null) 
                            ? 0 
                            : this.peerNames.hashCode()));
            result = ((31 * result) 
                        + ((this.channelNames == null) 
                            ? 0 
                            : this.channelNames.hashCode()));
            result = ((31 * result) 
                        + ((this.sipCallIds == null) 
                            ? 0 
                            : this.sipCallIds.hashCode()));
            // The boxed Boolean fields use Boolean.hashCode, which is 1231 for TRUE and 1237 for
            // FALSE. The primitive flags further down add 1 or 0 instead.
            result = ((31 * result) 
                        + ((this.caller == null) 
                            ? 0 
                            : this.caller.hashCode()));
            result = ((31 * result) 
                        + ((this.connectedTimestamp == null) 
                            ? 0 
                            : this.connectedTimestamp.hashCode()));
            result = ((31 * result) 
                        + ((this.recorded == null) 
                            ? 0 
                            : this.recorded.hashCode()));
            result = ((31 * result) 
                        + ((this.recorder == null) 
                            ? 0 
                            : this.recorder.hashCode()));
            result = ((31 * result) 
                        + ((this.recordOwner == null) 
                            ? 0 
                            : this.recordOwner.hashCode()));
            result = ((31 * result) 
                        + ((this.avatarHash == null) 
                            ? 0 
                            : this.avatarHash.hashCode()));
            result = ((31 * result) 
                        + ((this.doorlineCamUrl == null) 
                            ? 0 
                            : this.doorlineCamUrl.hashCode()));
            result = ((31 * result) 
                        + ((this.doorlineDtmfCode == null) 
                            ? 0 
                            : this.doorlineDtmfCode.hashCode()));
            result = ((31 * result) 
                        + ((this.doorlineImageProviderId == null) 
                            ? 0 
                            : this.doorlineImageProviderId.hashCode()));
            result = ((31 * result) 
                        + ((this.forwardType == null) 
                            ? 0 
                            : this.forwardType.hashCode()));
            result = ((31 * result) 
                        + ((this.forwarderCallerIdName == null) 
                            ? 0 
                            : this.forwarderCallerIdName.hashCode()));
            result = ((31 * result) 
                        + ((this.forwarderCallerIdNumber == null) 
                            ? 0 
                            : this.forwarderCallerIdNumber.hashCode()));
            result = ((31 * result) 
                        + ((this.conferenceRoomId == null) 
                            ? 0 
                            : this.conferenceRoomId.hashCode()));
            // A primitive flag adds 1 when true and 0 when false.
            result = ((31 * result) 
                        + (this.conferenceAdmin ? 1 : 0));
            result = ((31 * result) 
                        + ((this.referenceOfConsultation == null) 
                            ? 0 
                            : this.referenceOfConsultation.hashCode()));
            // Folds the 64-bit duration into an int by XOR-ing it with its upper 32 bits, using an
            // unsigned shift, and keeping the low 32 bits. For example, 0x100000002 XOR 0x1 =
            // 0x100000003, which becomes 3.
            result = ((31 * result) 
                        + ((int)((this.duration ^ ((long)(((ulong)(this.duration) >> 32)))))));
            result = ((31 * result) 
                        + (this.internalCall ? 1 : 0));
            result = ((31 * result) 
                        + (this.consultationCall ? 1 : 0));
            result = ((31 * result) 
                        + ((this.jabberId == null) 
                            ? 0 
                            : this.jabberId.hashCode()));
            result = ((31 * result) 
                        + ((this.accountId == null) 
                            ? 0 
                            : this.accountId.hashCode()));
            // The call-data map is hashed last, as the sum of its entry hashes under the Map
            // contract. Changing its contents changes this value.
            return ((31 * result) 
                        + ((this.callData == null) 
                            ? 0 
                            : this.callData.hashCode()));
        }
        
        // Produces "Call [" followed by each field as name=value, separated by commas, then the
        // call-data entries inside braces, then "]". Null fields print as null. The call-data
        // section needs callData to be non-null.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                161, 216, 107, 119, 119, 119, 119, 119, 
                119, 119, 119, 119, 119, 119, 119, 119, 
                119, 119, 119, 119, 119, 119, 119, 119, 
                119, 119, 119, 119, 119, 119, 119, 119, 
                119, 119, 108, 118, 106, 31, 0, 166, 105, 
                105})]
        public override string toString()
        {
            global::java.lang.StringBuilder sb = new global::java.lang.StringBuilder("Call [");
            // The field order here is close to the order used by hashCode, but not the same:
            // accountId comes before callData.
            sb.append("id=").append(this.id);
            sb.append(", state=").append(((object)(this.state)));
            sb.append(", timestamp=").append(((object)(this.timestamp)));
            sb.append(", calledNumber=").append(this.calledNumber);
            sb.append(", calledName=").append(this.calledName);
            sb.append(", callerNumber=").append(this.callerNumber);
            sb.append(", callerName=").append(this.callerName);
            sb.append(", groupId=").append(this.groupId);
            sb.append(", peerNames=").append(((object)(this.peerNames)));
            sb.append(", channelNames=").append(((object)(this.channelNames)));
            sb.append(", sipCallIds=").append(((object)(this.sipCallIds)));
            sb.append(", caller=").append(((object)(this.caller)));
            sb.append(", connectedTimestamp=").append(((object)(this.connectedTimestamp)));
            sb.append(", recorded=").append(((object)(this.recorded)));
            sb.append(", recorder=").append(((object)(this.recorder)));
            sb.append(", recordOwner=").append(((object)(this.recordOwner)));
            sb.append(", avatarHash=").append(this.avatarHash);
            sb.append(", doorlineCamUrl=").append(this.doorlineCamUrl);
            sb.append(", doorlineDtmfCode=").append(this.doorlineDtmfCode);
            sb.append(", doorlineImageProviderId=").append(((object)(this.doorlineImageProviderId)));
            sb.append(", forwardType=").append(((object)(this.forwardType)));
            sb.append(", forwarderCallerIdName=").append(this.forwarderCallerIdName);
            sb.append(", forwarderCallerIdNumber=").append(this.forwarderCallerIdNumber);
            sb.append(", conferenceRoomId=").append(this.conferenceRoomId);
            // Primitive flags are printed as true or false, and duration is printed as a plain
            // number.
            sb.append(", conferenceAdmin=").append(this.conferenceAdmin);
            sb.append(", referenceOfConsultation=").append(this.referenceOfConsultation);
            sb.append(", duration=").append(this.duration);
            sb.append(", internalCall=").append(this.internalCall);
            sb.append(", consultationCall=").append(this.consultationCall);
            sb.append(", jabberId=").append(this.jabberId);
            sb.append(", accountId=").append(this.accountId);
            // The entries are appended between these braces. An empty map therefore prints as
            // callData={}.
            sb.append(", callData={");
            global::java.lang.StringBuilder target = sb;
            // Streams the entry set and maps each entry through the shared EntryFormatter, turning
            // each one into a 'key'='value' string. ConcurrentHashMap does not promise any
            // iteration order, so the order of the entries may vary.
            global::java.util.stream.Stream entries = ((global::java.util.Collection)(this.callData.entrySet())).stream().map(Call.EntryFormatter.instance());
            // The separator is a plain string, viewed as a CharSequence for Collectors.joining.
            object separator = ", ";
            global::java.lang.CharSequence delimiter = global::java.lang.CharSequence.Cast(separator);
            // Joins the formatted entries with ", " and appends the result. For example, entries
            // a→1 and b→2 give 'a'='1', 'b'='2', in whatever order the map yields them.
            target.append(((string)(object)entries.collect(global::java.util.stream.Collectors.joining(delimiter))));
            // The closing brace ends the call-data section, and the closing bracket that follows
            // ends the whole description.
            sb.append('}');
            sb.append(']');
            return sb.toString();
        }
        
        public virtual string getAccountId()
        {
            return this.accountId;
        }
        
        // The account id is the field that equals checks last.
        public virtual void setAccountId(string accountId)
        {
            this.accountId = accountId;
        }
        
        // Lets .NET code pass a Call wherever the Java Serializable interface type is expected, by
        // wrapping it through Serializable.Cast.
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public static implicit operator global::java.io.Serializable(Call call)
        {
            return global::java.io.Serializable.Cast(call);
        }
        
        // Writes the object's state into the .NET SerializationInfo by handing the whole instance
        // to the IKVM serialization helper. Subclasses can override this method, since the
        // interface method below only forwards to it.
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        [global::System.Security.SecurityCriticalAttribute()]
        protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::ikvm.@internal.Serialization.writeObject(this, info);
        }
        
        // The explicit ISerializable implementation forwards to the virtual method, so an override
        // in a subclass is the one the formatter reaches.
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(info, context);
        }
        
        // This is the .NET deserialization constructor. It does not chain to the public
        // constructor, so none of the defaults set there apply. Every field gets its value only
        // from what readObject restores out of info.
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        protected Call(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
        
        // A stateless Function that turns a Map.Entry into the 'key'='value' text produced by
        // formatEntry. toString reaches it through instance().
        [global::System.Runtime.CompilerServices.SpecialName()]
        private sealed class EntryFormatter : global::java.util.function.Function
        {
            
            internal EntryFormatter()
            {
            }
            
            /// <summary>
            /// Returns the one shared instance, so no new object is created for each toString call.
            /// </summary>
            internal static global::java.util.function.Function instance()
            {
                return ((global::java.util.function.Function)(object)(Call.EntryFormatter.inst));
            }
            
            /// <summary>
            /// Created once during static initialization. Because the class holds no state, the
            /// instance can be shared between threads.
            /// </summary>
            private static Call.EntryFormatter inst = new Call.EntryFormatter();
            
            [global::IKVM.Attributes.HideFromJavaAttribute()]
            public object apply(object entry)
            {
                return ((object)(Call.formatEntry(((global::java.util.Map.Entry)(entry)))));
            }
            
            /// <summary>
            /// Forwards to a static helper on the Function type, passing this function and the one
            /// given.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName()]
            public global::java.util.function.Function compose(global::java.util.function.Function before)
            {
                return global::java.util.function.Function.__n67dba47f1395bfb0dcac5b18(this, before);
            }
            
            [global::System.Runtime.CompilerServices.SpecialName()]
            public global::java.util.function.Function andThen(global::java.util.function.Function after)
            {
                return global::java.util.function.Function.__n371e0bbe69d3da72c8a9571a(this, after);
            }
        }
    }
}
