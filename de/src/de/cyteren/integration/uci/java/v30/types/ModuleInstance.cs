/*
 * Holds one module instance's identifier, name and active flag as a serializable value object. Its
 * three fields are marked for RPC transfer with a minVersion of 30. The identifier can only be set
 * through the three-argument constructor or through deserialization, while the name and the flag
 * have setters. active(bool) sets the flag and returns the same object so calls can be chained.
 * equals, hashCode and toString all read the same three fields, and the .NET serialization hooks
 * hand field storage to IKVM's serialization helpers.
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
    public class ModuleInstance : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
    {
        private const long serialVersionUID = 1L;
        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
        private string instanceUUID;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
        private string instanceName;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;", "minVersion", 30 })]
        private global::java.lang.Boolean activeFlag;

        [LineNumberTable(new byte[] { 159, 175, 104, 103, 103, 103 })]
        public ModuleInstance(string instanceUUID, string instanceName, global::java.lang.Boolean active)
        {
            this.instanceUUID = instanceUUID;
            this.instanceName = instanceName;
            this.activeFlag = active;
        }

        [LineNumberTable(new byte[] { 159, 181, 104 })]
        public ModuleInstance()
        {
        }

        public virtual string getInstanceUUID()
        {
            return this.instanceUUID;
        }

        public virtual string getInstanceName()
        {
            return this.instanceName;
        }

        public virtual void setInstanceName(string instanceName)
        {
            this.instanceName = instanceName;
        }

        // isActive and getActive return the same field, and either can return null when the flag
        // was never set.
        public virtual global::java.lang.Boolean isActive()
        {
            return this.activeFlag;
        }
        
        public virtual global::java.lang.Boolean getActive()
        {
            return this.activeFlag;
        }

        public virtual void setActive(global::java.lang.Boolean active)
        {
            this.activeFlag = active;
        }

        [LineNumberTable(new byte[] { 159, 126, 162, 108 })]
        public virtual ModuleInstance active(bool active)
        {
            this.activeFlag = global::java.lang.Boolean.valueOf(active);
            return this;
        }

        [LineNumberTable(73)]
        public override string toString()
        {
            // Example output: ModuleInstance{instanceUUID='u1', instanceName='m', active=true}. A
            // null field is appended as the text null.
            return new StringBuilder().append("ModuleInstance{instanceUUID='").append(this.instanceUUID).append('\'').append(", instanceName='").
                    append(this.instanceName).append('\'').append(", active=").append((object)this.activeFlag).append('}').toString();
        }

        [LineNumberTable(new byte[] { 32, 100, 130, 113, 130, 103, 127, 19, 43 })]
        public override bool equals(object o)
        {
            if ((object) this == o)
            {
                return true;
            }
            // Comparing the exact runtime types means an instance of a subclass never equals a
            // plain ModuleInstance, which keeps equals symmetric.
            if (o == null || this.GetType() != o.GetType())
            {
                return false;
            }

            global::de.cyteren.integration.uci.java.v30.types.ModuleInstance other = (global::de.cyteren.integration.uci.java.v30.types.ModuleInstance)o;
            return (Objects.equals((object)this.instanceUUID, (object)other.instanceUUID) && Objects.equals((object)this.instanceName, (object)other.instanceName) && Objects.equals((object)this.activeFlag, (object)other.activeFlag) ? 1 : 0) != 0;
        }

        [LineNumberTable(95)]
        public override int hashCode()
        {
            // Objects.hash combines the three fields in the order equals compares them, with a
            // null field counting as 0, so equal objects get equal hashes.
            return Objects.hash(new object[]
            {
                this.instanceUUID,
                this.instanceName,
                this.activeFlag
            });
        }
        
        [global::IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(global::de.cyteren.integration.uci.java.v30.types.ModuleInstance instance)
		{
            global::java.io.Serializable __result = default(global::java.io.Serializable);
            __result.__n419d09ce27d40ccf8a2fb2a7 = instance;
            return __result;
		}

		[HideFromJava]
		[SecurityCritical]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Passes the whole object to IKVM's serialization helper, which writes its fields into
            // info. The protected constructor below reads them back.
            global::ikvm.@internal.Serialization.writeObject((object)this, info);
        }

        void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
        {
            this.GetObjectData(p0, p1);
        }

        [HideFromJava]
        protected ModuleInstance(SerializationInfo info, StreamingContext context)
        {
            global::ikvm.@internal.Serialization.readObject((object)this, info);
        }
    }
}
