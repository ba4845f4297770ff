/*
 * Extends UserState with a queue account id, a logged-in flag and a name that describe one agent's
 * place in a queue. The full constructor builds the object from an existing UserState plus these
 * extra values. Restoring from .NET serialization is left entirely to the UserState constructor
 * with the same signature.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
	using RpcValue = global::de.cyteren.com.rpc.annotation.RpcValueAttribute;
	using RpcValueObject = global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute;
	using Serializable = global::java.io.Serializable;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	
	
	[global::System.SerializableAttribute()]
    [RpcValueObject(new object[] {
        (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValueObject;"} )]
    [ImplementsAttribute(new string[] {
        "java.io.Serializable"})]
    public class QueueAgentState : de.cyteren.integration.uci.java.v30.types.UserState, global::java.io.Serializable.__Interface
	{
		
		// Java serialization checks this value against the one stored in a stream, so changing it
		// breaks reading of older data.
		private const long serialVersionUID = (long) 1L;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;"} )]
        internal int queueAccountId;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;"} )]
        internal bool loggedIn;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;"} )]
        internal string name;
		
		[LineNumberTableAttribute(new byte[] {
            159, 165, (byte)104})]
        public QueueAgentState()
		{
		}
		
		// Copies six state fields from userState, then sets the inherited accountId and the three
		// queue fields. userState must not be null because its fields are read first. The account
		// id comes from the first parameter, and userState's own accountId is not used.
		[LineNumberTableAttribute(new byte[] {
            159, 136, (byte)162, (byte)104, (byte)109, (byte)109, (byte)109, (byte)109, (byte)109, (byte)
            109, (byte)103, (byte)103, (byte)103, (byte)104})]
        public QueueAgentState(int accountId, int qAccountId, bool loggedIn, string name, de.cyteren.integration.uci.java.v30.types.UserState userState)
		{
			// flag holds loggedIn as 1 or 0 and is turned back into the same bool when loggedIn is
			// assigned below.
			int flag = loggedIn?1:0;
			this.avatarHash = userState.avatarHash;
			this.chatPresence = userState.chatPresence;
			this.chatPresenceMessage = userState.chatPresenceMessage;
			this.doNotDisturbSetting = userState.doNotDisturbSetting;
			this.redirectAlwaysActive = userState.redirectAlwaysActive;
			this.telephonyState = userState.telephonyState;
			this.accountId = accountId;
			this.queueAccountId = qAccountId;
			this.loggedIn = flag != 0;
			this.name = name;
		}
		
		public virtual int getQueueAccountId()
		{
			return queueAccountId;
		}
		
		public virtual void setQueueAccountId(int qAccountId)
		{
			this.queueAccountId = qAccountId;
		}
		
		public virtual bool isLoggedIn()
		{
			return loggedIn;
		}
		
		public virtual void setLoggedIn(bool loggedIn)
		{
			this.loggedIn = loggedIn;
		}
		
		public virtual string getName()
		{
			return name;
		}
		
		public virtual void setName(string name)
		{
			this.name = name;
		}

        [IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(QueueAgentState o) {
            global::java.io.Serializable i;
            i.__n419d09ce27d40ccf8a2fb2a7 = o;
            return i;
        }

        // Passes info straight to the UserState constructor, which restores the state; this class
        // adds no reading of its own.
        [IKVM.Attributes.HideFromJava]
        protected QueueAgentState(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) :
                base(info, context) { }
    }
}
