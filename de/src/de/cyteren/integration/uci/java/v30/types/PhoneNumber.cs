/*
 * Stores a phone number string together with its own id and a groupId as a serializable RPC value
 * object. groupId starts as an empty string rather than null. isGroupNumber returns true only when
 * groupId holds a non-empty value. equals and hashCode compare all three fields in the same order
 * with null-safe handling, and serialization is delegated to IKVM's helpers.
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
    public class PhoneNumber : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
    {
        private const long serialVersionUID = 1L;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string id;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string number;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string groupId;

        [LineNumberTable(new byte[] { 159, 164, 232, 78 })]
        public PhoneNumber()
        {
            // Starting from an empty string instead of null makes toString print an empty group
            // and keeps isGroupNumber false until a group is set.
            this.groupId = "";
        }

        [LineNumberTable(41)]
        public override string toString()
        {
            // Example output: PhoneNumber [id=7, number=123, groupId=]. Null id or number print as
            // null.
            return new StringBuilder().append("PhoneNumber [id=").append(this.id).append(", number=").append(this.number).append(", groupId=")
                    .append(this.groupId).append("]").toString();
        }

        public virtual string getId()
        {
            return this.id;
        }

        public virtual void setId(string id)
        {
            this.id = id;
        }

        public virtual string getGroupId()
        {
            return this.groupId;
        }

        public virtual void setGroupId(string groupId)
        {
            // Accepts null as well as an empty string. isGroupNumber treats both alike, but equals
            // does not: a null groupId never equals an empty one.
            this.groupId = groupId;
        }

        [LineNumberTable(61)]
        public virtual bool isGroupNumber()
        {
            // The literal is used as the receiver of Java String.equals, and the null test runs
            // first so a null groupId never reaches the call. Example: "g1" gives true; null or an
            // empty string gives false.
            return (this.groupId != null && !global::java.lang.String.instancehelper_equals("", (object)this.groupId) ? 1 : 0) != 0;
        }

        public virtual string getNumber()
        {
            return this.number;
        }

        public virtual void setNumber(string number)
        {
            this.number = number;
        }

        [LineNumberTable(new byte[] { 24, 99, 98, 124, 124, 124 })]
        public override int hashCode()
        {
            // Starts at 1 and multiplies by 31 before adding each field's Java string hash, with
            // null adding 0. For a new object with id and number unset, the empty groupId hashes
            // to 0 just like null, so the steps are 1, 31, 961 and the result is 29791.
            int num = 1;
            num = 31 * num + ((this.groupId != null) ? global::java.lang.String.instancehelper_hashCode(this.groupId) : 0);
            num = 31 * num + ((this.id != null) ? global::java.lang.String.instancehelper_hashCode(this.id) : 0);
            return 31 * num + ((this.number != null) ? global::java.lang.String.instancehelper_hashCode(this.number) : 0);
        }

        [LineNumberTable(new byte[] { 34, 100, 130, 99, 130, 110, 130, 103, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130, 104, 104, 130, 115, 130 })]
        public override bool equals(object obj)
        {
            // Identity, null and exact runtime type are checked first, so a subclass instance
            // never equals a plain PhoneNumber.
            if ((object)this == obj)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            if (this.GetType() != obj.GetType())
            {
                return false;
            }
            global::de.cyteren.integration.uci.java.v30.types.PhoneNumber phoneNumber = (global::de.cyteren.integration.uci.java.v30.types.PhoneNumber)obj;
            // Each field is compared null-safely in the order hashCode uses. Two nulls match, and
            // .NET String.Equals compares the rest ordinally, so numbers differing only in spacing
            // or formatting are unequal.
            if (this.groupId == null)
            {
                if (phoneNumber.groupId != null)
                {
                    return false;
                }
            }
            else if (!this.groupId.Equals(phoneNumber.groupId))
            {
                return false;
            }

            if (this.id == null)
            {
                if (phoneNumber.id != null)
                {
                    return false;
                }
            }
            else if (!this.id.Equals(phoneNumber.id))
            {
                return false;
            }

            if (this.number == null)
            {
                if (phoneNumber.number != null)
                {
                    return false;
                }
            }
            else if (!this.number.Equals(phoneNumber.number))
            {
                return false;
            }
            return true;
        }

        [global::IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(global::de.cyteren.integration.uci.java.v30.types.PhoneNumber instance)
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
            // Forwards to the protected virtual method, so a subclass can override the
            // serialization step.
            this.GetObjectData(p0, p1);
        }

        [HideFromJava]
        protected PhoneNumber(SerializationInfo info, StreamingContext context)
        {
            global::ikvm.@internal.Serialization.readObject((object)this, info);
        }
    }
}
