/*
 * Holds one queued call as a mutable serializable value object: caller identity, queue account,
 * priority, state, arrival and connection times, assigned agent ids, caller leg id and queue
 * position. Data enters through the ten-argument constructor or the setters, and leaves through
 * the getters, toString, and Java or .NET serialization. equals and hashCode use the same ten
 * fields, and both leave out position, so moving a call within the queue changes neither its
 * equality nor its hash. Those fields are all settable, so changing one after the object is placed
 * in a hash-based collection can make it unfindable there.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.types
{
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	[global::de.cyteren.com.rpc.annotation.RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	[global::System.Serializable]
	public class UciQueueCall : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		internal string callId = default(string);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		internal string callerName = default(string);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		internal string callerNumber = default(string);
		
		// Boxed Integer rather than int, so null can mean no queue account; equals and hashCode
		// treat null as a value of its own.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		internal global::java.lang.Integer queueAccountId = default(global::java.lang.Integer);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		internal global::java.lang.Integer priority = default(global::java.lang.Integer);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		internal global::de.cyteren.integration.uci.java.v30.values.QueueCallState state = default(global::de.cyteren.integration.uci.java.v30.values.QueueCallState);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		internal global::java.util.Date incommingTime = default(global::java.util.Date);
		
		// The full constructor sets this to a Date of zero milliseconds, while the no-argument
		// constructor leaves it null, so objects built the two ways differ in equals and hashCode
		// before any setter runs.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		internal global::java.util.Date connectedTime = default(global::java.util.Date);
		
		// Holds agent ids as Integer elements, per the Signature attribute; the list reference is
		// shared with whoever supplied it, because the constructor and setAgents store it and
		// getAgents returns it without copying.
		[global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/Integer;>;")]
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		internal global::java.util.List agents = default(global::java.util.List);
		
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		internal string callerLegUuid = default(string);
		
		// Primitive int, so it defaults to 0 and cannot be null; it is left out of equals,
		// hashCode and toString.
		[global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		internal int position = default(int);
		
		// Version stamp checked by Java serialization; changing it makes streams written with the
		// old value fail to read back.
		private const long serialVersionUID = -9109094888101805111L;
		
		public virtual string getCallId()
		{
			return callId;
		}
		
		public virtual global::java.lang.Integer getPriority()
		{
			return priority;
		}
		
		public virtual void setPriority(global::java.lang.Integer priority)
		{
			this.priority = priority;
		}
		
		public virtual global::java.lang.Integer getQueueAccountId()
		{
			return queueAccountId;
		}
		
		// Writes queueAccountId; the constructor maps its queueId argument to the same field.
		public virtual void setQueueAccountId(global::java.lang.Integer queueId)
		{
			this.queueAccountId = queueId;
		}
		
		public virtual global::de.cyteren.integration.uci.java.v30.values.QueueCallState getState()
		{
			return state;
		}
		
		public virtual void setState(global::de.cyteren.integration.uci.java.v30.values.QueueCallState state)
		{
			this.state = state;
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/Integer;>;")]
		public virtual global::java.util.List getAgents()
		{
			return agents;
		}
		
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/Integer;>;)V")]
		public virtual void setAgents(global::java.util.List agents)
		{
			this.agents = agents;
		}
		
		// Leaves every reference field null and position 0, including connectedTime, unlike the
		// full constructor.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 109, 104 })]
		public UciQueueCall()
		{
		}
		
		// Copies each argument into its field as given, with no null checks or validation;
		// incomingTimestamp goes to incommingTime, queueId to queueAccountId and callerLegId to
		// callerLegUuid, and connectedTime is not taken as a parameter.
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;Ljava/lang/Integer;Ljava/lang/Integer;Lde/cyteren/integration/uci/java/v30/values/QueueCallState;Ljava/util/List<Ljava/lang/Integer;>;Ljava/lang/String;I)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 115, 104, 103, 103, 103, 104, 104, 104, 104, 104, 109, 104, 104 })]
		public UciQueueCall(string callId, string callerName, string callerNumber, global::java.util.Date incomingTimestamp, global::java.lang.Integer queueId, global::java.lang.Integer priority, global::de.cyteren.integration.uci.java.v30.values.QueueCallState state, global::java.util.List agents, string callerLegId, int position) : 
				base()
		{
			this.callId = callId;
			this.callerName = callerName;
			this.callerNumber = callerNumber;
			this.incommingTime = incomingTimestamp;
			this.queueAccountId = queueId;
			this.priority = priority;
			this.state = state;
			this.agents = agents;
			// Zero milliseconds since the epoch rather than null, so a call built here has a
			// non-null connectedTime until setConnectedTime replaces it.
			this.connectedTime = new global::java.util.Date(0L);
			this.callerLegUuid = callerLegId;
			this.position = position;
		}
		
		public virtual string getCallerName()
		{
			return callerName;
		}
		
		public virtual void setCallerName(string callerName)
		{
			this.callerName = callerName;
		}
		
		public virtual string getCallerNumber()
		{
			return callerNumber;
		}
		
		public virtual void setCallerNumber(string callerNumber)
		{
			this.callerNumber = callerNumber;
		}
		
		public virtual global::java.util.Date getIncommingTime()
		{
			return incommingTime;
		}
		
		public virtual void setIncommingTime(global::java.util.Date incommingTime)
		{
			this.incommingTime = incommingTime;
		}
		
		public virtual global::java.util.Date getConnectedTime()
		{
			return connectedTime;
		}
		
		public virtual void setConnectedTime(global::java.util.Date connectedTime)
		{
			this.connectedTime = connectedTime;
		}
		
		public virtual void setCallId(string callId)
		{
			this.callId = callId;
		}
		
		public virtual string getCallerLegUuid()
		{
			return callerLegUuid;
		}
		
		public virtual void setCallerLegUuid(string callerLegUuid)
		{
			this.callerLegUuid = callerLegUuid;
		}
		
		public virtual int getPosition()
		{
			return position;
		}
		
		public virtual void setPosition(int position)
		{
			this.position = position;
		}
		
		// Folds ten fields in a fixed order with multiplier 31, counting a null field as 0; with
		// agents and callId both null, result goes 1, then 31*1+0=31, then 31*31+0=961 before
		// callerLegUuid is added.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 171, 99, 98, 124, 124, 124, 124, 124, 124, 124, 124, 124, 124 })]
		public override int hashCode()
		{
			int prime = 31;
			int result = 1;
			result = prime * result + ((agents != (global::java.util.List)null) ? agents.hashCode() : 0);
			result = prime * result + ((callId == null) ? 0 : global::java.lang.String.instancehelper_hashCode(callId));
			result = prime * result + ((callerLegUuid == null) ? 0 : global::java.lang.String.instancehelper_hashCode(callerLegUuid));
			result = prime * result + ((callerName == null) ? 0 : global::java.lang.String.instancehelper_hashCode(callerName));
			result = prime * result + ((callerNumber == null) ? 0 : global::java.lang.String.instancehelper_hashCode(callerNumber));
			result = prime * result + ((connectedTime != null) ? connectedTime.hashCode() : 0);
			result = prime * result + ((incommingTime != null) ? incommingTime.hashCode() : 0);
			result = prime * result + ((priority != (global::java.lang.Integer)null) ? priority.hashCode() : 0);
			result = prime * result + ((queueAccountId != (global::java.lang.Integer)null) ? queueAccountId.hashCode() : 0);
			result = prime * result + ((state != null) ? state.hashCode() : 0);
			return result;
		}
		
		// Only an object of exactly the same runtime type can be equal; after that, nine fields
		// are compared null-safely, with a null matching only a null, state is compared by
		// reference, and the first mismatch returns false.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 193, 100, 130, 99, 130, 110, 130, 103, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 110, 130 })]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Exact type comparison, so an instance of a subclass is never equal to a plain
			// UciQueueCall, even with identical fields.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			global::de.cyteren.integration.uci.java.v30.types.UciQueueCall call = (global::de.cyteren.integration.uci.java.v30.types.UciQueueCall)obj;
			// List.equals compares element by element in order, so the same agent ids in a
			// different order make the calls unequal.
			if (agents == null)
			{
				if (call.agents != null)
				{
					return false;
				}
			}
			else if (!agents.equals(call.agents))
			{
				return false;
			}
			if (callId == null)
			{
				if (call.callId != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(callId, call.callId))
			{
				return false;
			}
			if (callerLegUuid == null)
			{
				if (call.callerLegUuid != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(callerLegUuid, call.callerLegUuid))
			{
				return false;
			}
			if (callerName == null)
			{
				if (call.callerName != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(callerName, call.callerName))
			{
				return false;
			}
			if (callerNumber == null)
			{
				if (call.callerNumber != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(callerNumber, call.callerNumber))
			{
				return false;
			}
			if (connectedTime == null)
			{
				if (call.connectedTime != null)
				{
					return false;
				}
			}
			else if (!connectedTime.equals(call.connectedTime))
			{
				return false;
			}
			if (incommingTime == null)
			{
				if (call.incommingTime != null)
				{
					return false;
				}
			}
			else if (!incommingTime.equals(call.incommingTime))
			{
				return false;
			}
			if (priority == null)
			{
				if (call.priority != null)
				{
					return false;
				}
			}
			else if (!priority.equals(call.priority))
			{
				return false;
			}
			if (queueAccountId == null)
			{
				if (call.queueAccountId != null)
				{
					return false;
				}
			}
			else if (!queueAccountId.equals(call.queueAccountId))
			{
				return false;
			}
			// state is compared by reference here rather than through equals.
			if (state != call.state)
			{
				return false;
			}
			return true;
		}
		
		[global::IKVM.Attributes.LineNumberTable(393)]
		public override string toString()
		{
			return new global::java.lang.StringBuilder().append("UciQueueCall [callId=").append(callId).append(", callerName=").append(callerName).append(", callerNumber=").append(callerNumber).append(", queueAccountId=").append(queueAccountId).append(", priority=").append(priority).append(", state=").append(state).append(", incommingTime=").append(incommingTime).append(", connectedTime=").append(connectedTime).append(", agents=").append(agents).append(", callerLegUuid=").append(callerLegUuid).append("]").toString();
		}
		
		// Lets a UciQueueCall be passed where a java.io.Serializable is expected, by way of
		// Serializable.Cast.
		[global::IKVM.Attributes.HideFromJava()]
		public static implicit operator global::java.io.Serializable(UciQueueCall A_0)
		{
			return global::java.io.Serializable.Cast(A_0);
		}
		
#pragma warning disable 0626
		// .NET serialization path: hands the whole object to the IKVM runtime's writeObject, which
		// writes its fields into info.
		[global::IKVM.Attributes.HideFromJava()]
		[global::System.Security.SecurityCritical()]
		protected virtual new void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject((object)this, info);
		}
		
		// Explicit ISerializable implementation that forwards to the protected virtual method, so
		// a subclass override of GetObjectData is what formatters reach.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		
		// Deserialization constructor used by .NET formatters; it fills the fields through
		// readObject and runs neither public constructor, so connectedTime receives the stored
		// value rather than the zero Date.
		[global::IKVM.Attributes.HideFromJava()]
		protected UciQueueCall(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject((object)this, info);
		}
#pragma warning restore 0626
	}
}
