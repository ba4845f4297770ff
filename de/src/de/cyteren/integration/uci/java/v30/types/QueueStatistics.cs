/*
 * Carries counters for one queue as a mutable RPC value object: account and queue ids, callers
 * waiting, free agents, missed, unanswered and total calls, and an average waiting time. Every
 * field is an int with a setter and no range checks. Keeping the counts consistent, such as missed
 * calls versus total calls, is therefore up to whoever fills the object. equals and hashCode use
 * all eight fields and toString prints all of them. .NET serialization hands the object to the
 * IKVM Java serialization helpers.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
	using RpcValue = global::de.cyteren.com.rpc.annotation.RpcValueAttribute;
	using RpcValueObject = global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute;
	using Serializable = global::java.io.Serializable;
	using Object = global::java.lang.Object;
	using IllegalArgumentException = global::java.lang.IllegalArgumentException;
	using String = global::java.lang.String;
	using StringBuilder = global::java.lang.StringBuilder;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	
	
	[global::System.SerializableAttribute()]
    [RpcValueObject(new object[] {
        (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValueObject;"} )]
    [ImplementsAttribute(new string[] {
        "java.io.Serializable"})]
    public class QueueStatistics : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		
		// Java serialization compares this value with the one in a stream, so changing it breaks
		// reading of data written before.
		private const long serialVersionUID = (long) 1L;
		
		// The counters are protected internal, so subclasses and code in the same assembly can
		// change them directly, bypassing the setters.
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;"} )]
        protected internal int accountId;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;"} )]
        protected internal int id;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;"} )]
        protected internal int callersInQueue;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;"} )]
        protected internal int freeAgents;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;"} )]
        protected internal int missedCalls;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;"} )]
        protected internal int unansweredCalls;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;"} )]
        protected internal int totalCalls;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;"} )]
        protected internal int averageWaitingTime;
		
		// Leaves every counter at 0 until the setters run.
		[LineNumberTableAttribute(21)]
        public QueueStatistics()
		{
		}
		
		public virtual int getAccountId()
		{
			return accountId;
		}
		
		public virtual void setAccountId(int accountId)
		{
			this.accountId = accountId;
		}
		
		public virtual int getId()
		{
			return id;
		}
		
		public virtual void setId(int id)
		{
			this.id = id;
		}
		
		public virtual int getCallersInQueue()
		{
			return callersInQueue;
		}
		
		public virtual void setCallersInQueue(int callersInQueue)
		{
			this.callersInQueue = callersInQueue;
		}
		
		public virtual int getFreeAgents()
		{
			return freeAgents;
		}
		
		public virtual void setFreeAgents(int freeAgents)
		{
			this.freeAgents = freeAgents;
		}
		
		public virtual int getMissedCalls()
		{
			return missedCalls;
		}
		
		public virtual void setMissedCalls(int missedCalls)
		{
			this.missedCalls = missedCalls;
		}
		
		public virtual int getTotalCalls()
		{
			return totalCalls;
		}
		
		public virtual void setTotalCalls(int totalCalls)
		{
			this.totalCalls = totalCalls;
		}
		
		public virtual int getAverageWaitingTime()
		{
			return averageWaitingTime;
		}
		
		public virtual void setAverageWaitingTime(int averageWaitingTime)
		{
			this.averageWaitingTime = averageWaitingTime;
		}
		
		public virtual int getUnansweredCalls()
		{
			return unansweredCalls;
		}
		
		public virtual void setUnansweredCalls(int unansweredCalls)
		{
			this.unansweredCalls = unansweredCalls;
		}
		
		
		public override int hashCode()
		{
			// Starts at 1 and folds in all eight fields in alphabetical order as 31 * num + field.
			// With every field 0 the value is 31^8, which in unchecked int arithmetic wraps to
			// -1807454463, so negative hashes are normal.
			int num = 1;
			num = 31 * num + accountId;
			num = 31 * num + averageWaitingTime;
			num = 31 * num + callersInQueue;
			num = 31 * num + freeAgents;
			num = 31 * num + id;
			num = 31 * num + missedCalls;
			num = 31 * num + totalCalls;
			num = 31 * num + unansweredCalls;
			return num;
		}
		
		[LineNumberTableAttribute(new byte[] {
            79, (byte)102, (byte)101, (byte)112, (byte)103, (byte)112, (byte)112, (byte)112, (byte)112, (byte)
            112, (byte)112, (byte)112, (byte)112})]
        public override bool equals(object obj)
		{
			if ((object) this == obj)
				return true;
			if (obj == null)
				return false;
			// Requires an exact runtime type match, so a subclass instance never equals a base
			// instance holding the same numbers.
			if (GetType() != obj.GetType())
				return false;
			QueueStatistics queueStatistics = (QueueStatistics) obj;
			// Stops at the first differing counter. The fields compared are the same eight that
			// hashCode uses, so equal objects keep equal hashes.
			if (accountId != queueStatistics.accountId)
				return false;

            if (averageWaitingTime != queueStatistics.averageWaitingTime)
				return false;
			if (callersInQueue != queueStatistics.callersInQueue)
				return false;
			if (freeAgents != queueStatistics.freeAgents)
				return false;
			if (id != queueStatistics.id)
				return false;
			if (missedCalls != queueStatistics.missedCalls)
				return false;
			if (totalCalls != queueStatistics.totalCalls)
				return false;
			if (unansweredCalls != queueStatistics.unansweredCalls)
				return false;
			return true;
		}
		
		[LineNumberTableAttribute(146)]
        public override string toString()
		{
            // Prints the fields in declaration order. For example, all zeros give QueueStatistics
            // [accountId=0, id=0, callersInQueue=0, freeAgents=0, missedCalls=0,
            // unansweredCalls=0, totalCalls=0, averageWaitingTime=0].
            return new global::java.lang.StringBuilder("QueueStatistics [accountId=").append(accountId).append(", id=").append(id).append(", callersInQueue=").append(callersInQueue).append(", freeAgents=").append(freeAgents).append(", missedCalls=").append(missedCalls).append(", unansweredCalls=").append(unansweredCalls).append(", totalCalls=").append(totalCalls).append(", averageWaitingTime=").append(averageWaitingTime).append("]").toString();
        }

        [IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(QueueStatistics o) {
            // Wraps this reference in the java.io.Serializable struct so the object can be passed
            // where Java-typed code expects that interface.
            global::java.io.Serializable i;
            i.__n419d09ce27d40ccf8a2fb2a7 = o;
            return i;
        }
        [global::System.Security.SecurityCriticalAttribute()]
        [IKVM.Attributes.HideFromJava]
        protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // Writes the object through the IKVM Java serialization helper instead of adding
            // entries to info field by field.
            global::ikvm.@internal.Serialization.writeObject(this, info);
        }
        // Forwards to the protected virtual overload so a subclass override also runs when
        // serializing through the interface.
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) { this.GetObjectData(info, context); }
        [IKVM.Attributes.HideFromJava]
        protected QueueStatistics(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // Restores all eight counters through the IKVM Java deserialization helper, which
            // mirrors writeObject.
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
