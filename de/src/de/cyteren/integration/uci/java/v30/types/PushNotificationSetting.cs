/*
 * Holds a push service name and a token as a mutable value object that the RPC layer marks for
 * transfer and that both Java and .NET serialization can write and read. Equality, hashing and the
 * text form all depend on just these two strings. Two instances holding the same pair can
 * therefore stand in for each other as map keys. The .NET serialization path hands the whole
 * object to the IKVM Java serialization helper in both directions.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
	using RpcValue = global::de.cyteren.com.rpc.annotation.RpcValueAttribute;
	using RpcValueObject = global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute;
	using Serializable = global::java.io.Serializable;
	using Object = global::java.lang.Object;
	using StringBuilder = global::java.lang.StringBuilder;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	
	
	[global::System.SerializableAttribute()]
    [RpcValueObject(new object[] {
        (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValueObject;"} )]
    [ImplementsAttribute(new string[] {
        "java.io.Serializable"})]
    public class PushNotificationSetting : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		
		// Java serialization compares this value with the one stored in a stream when reading, so
		// changing it makes data written under the old value unreadable.
		private const long serialVersionUID = (long) 1L;
		
		// Both fields may be null. The constructor and setters accept any value, and equals,
		// hashCode and toString each handle null.
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;",
            (object)"minVersion", (int) 30} )]
        private string pushService;
		
		[RpcValue(new object[] {
            (byte)64, (object) "Lde/cyteren/com/rpc/annotation/RpcValue;",
            (object)"minVersion", (int) 30} )]
        private string pushToken;
		
		[LineNumberTableAttribute(new byte[] {
            159, 170, (byte)104})]
        public PushNotificationSetting()
		{
		}
		
		// Stores both arguments exactly as given with no checks, so null or empty strings pass
		// straight through.
		[LineNumberTableAttribute(new byte[] {
            159, 174, (byte)104, (byte)103, (byte)103})]
        public PushNotificationSetting(string pushService, string pushToken)
		{
			this.pushService = pushService;
			this.pushToken = pushToken;
		}
		
		public virtual string getPushService()
		{
			return pushService;
		}
		
		public virtual void setPushService(string pushService)
		{
			this.pushService = pushService;
		}
		
		public virtual string getPushToken()
		{
			return pushToken;
		}
		
		public virtual void setPushToken(string pushToken)
		{
			this.pushToken = pushToken;
		}
		
		[LineNumberTableAttribute(new byte[] {
            5, (byte)100, (byte)130, (byte)113, (byte)162, (byte)135, 
            (byte)127, 6, (byte)130})]
        public override bool equals(object o)
		{
			if ((object) this == o)
				return true;
			// Compares exact runtime types rather than using an is-check, so a subclass instance
			// never equals a plain PushNotificationSetting even with the same strings.
			if (o == null || GetType() != o.GetType())
				return false;
			PushNotificationSetting pushNotificationSetting = (PushNotificationSetting) o;
			// Two null services count as equal and a null never matches a non-null service;
			// otherwise Java string content equality decides.
			if (pushService != null?!global::java.lang.String.instancehelper_equals(pushService, (object) pushNotificationSetting.pushService):pushNotificationSetting.pushService != null)
				return false;
			return pushToken != null?global::java.lang.String.instancehelper_equals(pushToken, (object) pushNotificationSetting.pushToken):pushNotificationSetting.pushToken == null;
		}
		
		[LineNumberTableAttribute(new byte[] {
            23, (byte)119, (byte)124})]
        public override int hashCode()
		{
			// Computes 31 * hash(pushService) + hash(pushToken), with null counted as 0. For
			// example, service null and token "a" give 97, while service "a" and token null give
			// 31 * 97 = 3007, so swapping the values changes the hash.
			int num = pushService != null?global::java.lang.String.instancehelper_hashCode(pushService):0;
			num = 31 * num + (pushToken != null?global::java.lang.String.instancehelper_hashCode(pushToken):0);
			return num;
		}
		
		[LineNumberTableAttribute(new byte[] {
            30, (byte)107, (byte)126, (byte)126, (byte)105})]
        public override string toString()
		{
			// A null field prints as null inside the quotes, e.g.
			// PushNotificationSetting{pushService='x', pushToken='null'}. The token appears in
			// full in this text.
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder("PushNotificationSetting{");
			stringBuilder.append("pushService='").append(pushService).append('\'');
			stringBuilder.append(", pushToken='").append(pushToken).append('\'');
			stringBuilder.append('}');
			return stringBuilder.toString();
		}
		
		[global::System.Security.SecurityCriticalAttribute()]
		[IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}
		
		// Forwards to the protected virtual overload, so a subclass override also runs when the
		// object is serialized through the interface.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		
		[IKVM.Attributes.HideFromJava]
		protected PushNotificationSetting(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Restores the fields through the IKVM Java deserialization helper instead of reading
			// entries from info directly.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

        [IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(PushNotificationSetting o) {
            global::java.io.Serializable i;
            // Wraps this reference in the java.io.Serializable struct so the object can be passed
            // where Java-typed code expects that interface.
            i.__n419d09ce27d40ccf8a2fb2a7 = o;
            return i;
        }
    }
}
