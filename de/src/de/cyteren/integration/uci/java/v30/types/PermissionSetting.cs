/*
 * Pairs a permission name with an enabled flag as a serializable RPC value object. The name is a
 * nullable string and the flag is a primitive bool that defaults to false, so a freshly
 * constructed setting is disabled and has no name. equals and hashCode both use the two fields,
 * and serialization is handed to IKVM's helpers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using de.cyteren.com.rpc.annotation;
using ikvm.lang;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.util;


namespace de.cyteren.integration.uci.java.v30.types
{
    [System.Serializable]
    [global::de.cyteren.com.rpc.annotation.RpcValueObject(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    [Implements(new string[] { "java.io.Serializable" })]
    public class PermissionSetting : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
    {
        private const long serialVersionUID = 1L;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string name;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private bool enabled;

        [LineNumberTable(24)]
        public PermissionSetting()
        {
        }
        public virtual string getName()
        {
            return this.name;
        }

        public virtual void setName(string name)
        {
            this.name = name;
        }

        // Returns false until setEnabled(true) is called or deserialization sets the flag.
        public virtual bool isEnabled()
        {
            return this.enabled;
        }

        public virtual void setEnabled(bool enabled)
        {
            // The round trip through an int leaves the value unchanged; the stored flag always
            // equals the argument.
            int num = (enabled ? 1 : 0);
            this.enabled = (num != 0);
        }

        [LineNumberTable(57)]
        public override string toString()
        {
            // Example output: PermissionSetting{name='x', enabled=false}. A null name prints as
            // name='null'.
            return new StringBuilder().append("PermissionSetting{name='").append(this.name).append('\'').append(", enabled=").append(this.enabled).append('}').toString();
        }


        [LineNumberTable(new byte[] { 12, 100, 130, 113, 130, 103 })]
        public override bool equals(object o)
        {
            if ((object)this == o)
            {
                return true;
            }
            if (o == null || this.GetType() != o.GetType())
            {
                return false;
            }

            global::de.cyteren.integration.uci.java.v30.types.PermissionSetting permissionSetting = (global::de.cyteren.integration.uci.java.v30.types.PermissionSetting)o;
            // The cheap bool comparison runs first, and the names are compared only when the flags
            // match. Objects.equals treats two null names as equal.
            return (this.enabled != permissionSetting.enabled || !Objects.equals((object)this.name, (object)permissionSetting.name) ? 0 : 1) != 0;
        }

        [LineNumberTable(74)]
        public override int hashCode()
        {
            // The bool is boxed with Boolean.valueOf so Objects.hash can combine it with the name.
            // Toggling the flag changes the hash, and a null name counts as 0.
            return Objects.hash(new object[]
            {
                this.name,
                global::java.lang.Boolean.valueOf(this.enabled)
            });
        }
        
        [global::IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(PermissionSetting instance)
		{
            global::java.io.Serializable __result = default(global::java.io.Serializable);
            __result.__n419d09ce27d40ccf8a2fb2a7 = instance;
            return __result;
		}

		[HideFromJava]
		[SecurityCritical]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Passes the whole object to IKVM's serialization helper; the protected constructor
            // below reads the fields back.
            global::ikvm.@internal.Serialization.writeObject((object)this, info);
        }

        void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
        {
            this.GetObjectData(p0, p1);
        }

        [HideFromJava]
        protected PermissionSetting(SerializationInfo info, StreamingContext context)
        {
            global::ikvm.@internal.Serialization.readObject((object)this, info);
        }
    }
}
