/*
 * Holds one call data record as a serializable value object whose fields all carry the RpcValue
 * mark. Every field is a reference type, either a string or a boxed Long, Integer or Boolean, so a
 * value the record lacks is null rather than 0 or false. The class has no setters and no filling
 * constructor. Its public methods only read the fields back, and toString summarizes a few of
 * them.
 */
using System;

using de.cyteren.com.rpc.annotation;

using java.io;
using java.lang;

namespace de.cyteren.integration.uci.java.v30.types
{
    /// <summary>
    /// One call data record as the callcdr events deliver it. The fields and their types are the
    /// ones CdrDataProperties lists; times are milliseconds since 1970 and numbers left out by the
    /// server stay null.
    /// </summary>
    [Serializable]
    [RpcValueObject]
    public class CdrDataInfo : global::java.lang.Object, Serializable.__Interface
    {
        /// <summary>
        /// Java serialization checks this id against the one in a stream; changing it makes records
        /// written before the change unreadable.
        /// </summary>
        private const long serialVersionUID = 1L;
        /// <summary>
        /// Boxed Long, like the other numeric fields, so a missing id is null instead of 0.
        /// </summary>
        [RpcValue]
        private Long id;
        [RpcValue]
        private Integer callStepId;
        [RpcValue]
        private string callLegUUID;
        [RpcValue]
        private Integer cdrAccountId;
        [RpcValue]
        private Integer callerAccountId;
        [RpcValue]
        private string callerCallerId;
        [RpcValue]
        private Integer calledAccountId;
        [RpcValue]
        private string calledCallerId;
        [RpcValue]
        private Integer serviceId;
        [RpcValue]
        private Long startTime;
        [RpcValue]
        private Long ringingTime;
        [RpcValue]
        private Long linkTime;
        [RpcValue]
        private Long callResultTime;
        [RpcValue]
        private string cdrCallResult;
        [RpcValue]
        private Integer callResultCausedBy;
        [RpcValue]
        private Integer lineId;
        [RpcValue]
        private string lineName;
        [RpcValue]
        private string callbackNumber;
        [RpcValue]
        private string answeredElsewhere;
        /// <summary>
        /// Tri-state like the other Boolean fields below: TRUE, FALSE, or null when the record does
        /// not say. Null must not be treated as false without a check.
        /// </summary>
        [RpcValue]
        private global::java.lang.Boolean incoming;
        [RpcValue]
        private global::java.lang.Boolean answered;
        [RpcValue]
        private global::java.lang.Boolean voicemailAvailable;
        [RpcValue]
        private global::java.lang.Boolean monitorAvailable;
        [RpcValue]
        private global::java.lang.Boolean faxAvailable;
        [RpcValue]
        private global::java.lang.Boolean deleted;
        [RpcValue]
        private global::java.lang.Boolean privateCall;
        [RpcValue]
        private string comment;
        [RpcValue]
        private string commentAuthor;
        /// <summary>
        /// Like the other time fields, a count of milliseconds rather than a date object, so
        /// formatting is left to the reader.
        /// </summary>
        [RpcValue]
        private Long commentModified;
        [RpcValue]
        private global::java.lang.Boolean calledBack;
        [RpcValue]
        private string calledBackAuthor;
        [RpcValue]
        private Long calledBackModified;

        /// <summary>
        /// The only constructor, and it leaves every field null. equals and hashCode are not
        /// overridden, so two records holding the same values still compare unequal.
        /// </summary>
        public CdrDataInfo()
        {
        }

        /// <summary>
        /// Returns the stored reference itself, possibly null; each getter below works the same
        /// way, with no default substituted.
        /// </summary>
        public virtual Long getId()
        {
            return id;
        }

        public virtual Integer getCallStepId()
        {
            return callStepId;
        }

        public virtual string getCallLegUUID()
        {
            return callLegUUID;
        }

        public virtual Integer getCdrAccountId()
        {
            return cdrAccountId;
        }

        public virtual Integer getCallerAccountId()
        {
            return callerAccountId;
        }

        public virtual string getCallerCallerId()
        {
            return callerCallerId;
        }

        public virtual Integer getCalledAccountId()
        {
            return calledAccountId;
        }

        public virtual string getCalledCallerId()
        {
            return calledCallerId;
        }

        public virtual Integer getServiceId()
        {
            return serviceId;
        }

        public virtual Long getStartTime()
        {
            return startTime;
        }

        public virtual Long getRingingTime()
        {
            return ringingTime;
        }

        public virtual Long getLinkTime()
        {
            return linkTime;
        }

        public virtual Long getCallResultTime()
        {
            return callResultTime;
        }

        public virtual string getCdrCallResult()
        {
            return cdrCallResult;
        }

        public virtual Integer getCallResultCausedBy()
        {
            return callResultCausedBy;
        }

        public virtual Integer getLineId()
        {
            return lineId;
        }

        public virtual string getLineName()
        {
            return lineName;
        }

        public virtual string getCallbackNumber()
        {
            return callbackNumber;
        }

        public virtual string getAnsweredElsewhere()
        {
            return answeredElsewhere;
        }

        /// <summary>
        /// A null result means the record does not say; calling booleanValue on it fails, so check
        /// for null before branching on it.
        /// </summary>
        public virtual global::java.lang.Boolean getIncoming()
        {
            return incoming;
        }

        public virtual global::java.lang.Boolean getAnswered()
        {
            return answered;
        }

        public virtual global::java.lang.Boolean getVoicemailAvailable()
        {
            return voicemailAvailable;
        }

        public virtual global::java.lang.Boolean getMonitorAvailable()
        {
            return monitorAvailable;
        }

        public virtual global::java.lang.Boolean getFaxAvailable()
        {
            return faxAvailable;
        }

        public virtual global::java.lang.Boolean getDeleted()
        {
            return deleted;
        }

        public virtual global::java.lang.Boolean getPrivateCall()
        {
            return privateCall;
        }

        public virtual string getComment()
        {
            return comment;
        }

        public virtual string getCommentAuthor()
        {
            return commentAuthor;
        }

        public virtual Long getCommentModified()
        {
            return commentModified;
        }

        public virtual global::java.lang.Boolean getCalledBack()
        {
            return calledBack;
        }

        public virtual string getCalledBackAuthor()
        {
            return calledBackAuthor;
        }

        public virtual Long getCalledBackModified()
        {
            return calledBackModified;
        }

        public override string toString()
        {
            // Prints only six fields: id, callLegUUID, callerCallerId, calledCallerId, startTime
            // and cdrCallResult. StringBuilder.append writes a null as the text null, so a fresh
            // record gives CdrDataInfo [id=null, callLegUUID=null, callerCallerId=null,
            // calledCallerId=null, startTime=null, cdrCallResult=null]. startTime appears as the
            // raw millisecond number.
            return new StringBuilder().append("CdrDataInfo [id=").append(id).append(", callLegUUID=").append(callLegUUID).append(", callerCallerId=").append(callerCallerId).append(", calledCallerId=").append(calledCallerId).append(", startTime=").append(startTime).append(", cdrCallResult=").append(cdrCallResult).append("]").toString();
        }
    }
}
