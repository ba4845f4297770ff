/*
 * Describes one queue's settings as a mutable RPC value object: its id, owning account id, size,
 * maximum waiting time and name. Only a no-argument constructor exists, so callers create an
 * instance and then fill it through the setters. equals and hashCode use the same five fields, so
 * equal objects always produce equal hashes. .NET serialization hands the object to the IKVM Java
 * serialization helpers in both directions.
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
    public class QueueSetting : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		
		// Java serialization checks this value against the one stored in a stream, so a different
		// value makes earlier serialized data unreadable.
		private const long serialVersionUID = (long) - 4590501213645332276L;
		
		// The four int fields and the name have no range or null checks anywhere here. The setters
		// store any value, including zero or negative sizes and waiting times.
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;",
            (object)"minVersion", (int) 30} )]
        internal int id;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;",
            (object)"minVersion", (int) 30} )]
        internal int accountId;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;",
            (object)"minVersion", (int) 30} )]
        internal int size;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;",
            (object)"minVersion", (int) 30} )]
        internal int maxWaitingTime;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;",
            (object)"minVersion", (int) 30} )]
        internal string name;
		
		// Leaves every int at 0 and the name null until the setters run.
		[LineNumberTableAttribute(new byte[] {
            159, 185, (byte)104})]
        public QueueSetting()
		{
		}
		
		public virtual int getId()
		{
			return id;
		}
		
		public virtual int getAccountId()
		{
			return accountId;
		}
		
		public virtual int getSize()
		{
			return size;
		}
		
		public virtual int getMaxWaitingTime()
		{
			return maxWaitingTime;
		}
		
		public virtual string getName()
		{
			return name;
		}
		
		public virtual void setName(string name)
		{
			this.name = name;
		}
		
		public virtual void setId(int id)
		{
			this.id = id;
		}
		
		public virtual void setAccountId(int accountId)
		{
			this.accountId = accountId;
		}
		
		public virtual void setSize(int size)
		{
			this.size = size;
		}
		
		public virtual void setMaxWaitingTime(int maxWaitingTime)
		{
			this.maxWaitingTime = maxWaitingTime;
		}
		
		[LineNumberTableAttribute(new byte[] {
            88, (byte)99, (byte)98, (byte)108, (byte)108, (byte)108, (byte)124, (byte)108})]
        public override int hashCode()
		{
			// Starts from 1 and folds in the fields in the order accountId, id, maxWaitingTime,
			// name, size, each step being 31 * num + value, with a null name counted as 0. With
			// every int 0 and the name null, the result is 31^5 = 28629151. Large values wrap in
			// unchecked int arithmetic.
			int num = 1;
			num = 31 * num + accountId;
			num = 31 * num + id;
			num = 31 * num + maxWaitingTime;
			num = 31 * num + (name != null?global::java.lang.String.instancehelper_hashCode(name):0);
			num = 31 * num + size;
			return num;
		}
		
		[LineNumberTableAttribute(new byte[] {
            103, (byte)100, (byte)130, (byte)99, (byte)130, (byte)110, (byte)130, (byte)103, (byte)110, (byte)130, 
            (byte)110, (byte)130, (byte)110, (byte)130, (byte)104, (byte)104, (byte)130, (byte)115, 
            (byte)130, (byte)110, (byte)130})]
        public override bool equals(object obj)
		{
			if ((object) this == obj)
				return true;
			// Null, and any object of a different exact runtime type (subclasses included), is
			// never equal.
			if (obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			QueueSetting queueSetting = (QueueSetting) obj;
			// Returns false at the first differing field. The fields compared are the same ones
			// hashCode uses.
			if (accountId != queueSetting.accountId)
				return false;
			if (id != queueSetting.id)
				return false;
			if (maxWaitingTime != queueSetting.maxWaitingTime)
				return false;
			// A null name matches only another null name; otherwise Java string content equality
			// decides.
			if (name == null)
			{
				if (queueSetting.name != null)
					return false;
			}
			else if (!global::java.lang.String.instancehelper_equals(name, (object) queueSetting.name))
				return false;

            if (size != queueSetting.size)
				return false;
			return true;
		}

        [IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(QueueSetting o) {
            // Wraps this reference in the java.io.Serializable struct for code that takes that
            // Java interface type.
            global::java.io.Serializable i;
            i.__n419d09ce27d40ccf8a2fb2a7 = o;
            return i;
        }

        [global::System.Security.SecurityCriticalAttribute()]
        [IKVM.Attributes.HideFromJava]
        protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            // Hands the whole object to the IKVM Java serialization helper, so the Java field
            // layout decides what is stored.
            global::ikvm.@internal.Serialization.writeObject(this, info);
        }

        // This explicit interface member forwards to the protected virtual overload so subclass
        // overrides run.
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) { this.GetObjectData(info, context); }

        [IKVM.Attributes.HideFromJava]
        protected QueueSetting(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            // Restores the fields through the IKVM Java deserialization helper, which mirrors
            // writeObject above.
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
