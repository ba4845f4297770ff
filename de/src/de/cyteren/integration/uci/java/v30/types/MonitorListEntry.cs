/*
 * Holds one monitor list record as a serializable RPC value object. It has string fields id,
 * cdrId, callercallerid, calledcallerid, callbacknumber and file, two java.util.Date times
 * (monitortimestart and monitortimeend) and a long duration. Each field has a plain getter and
 * setter with no checks. duration is stored on its own, so nothing in the class keeps it in line
 * with the two times. equals and hashCode both walk all nine fields in alphabetical order with
 * null-safe handling, which MonitorList relies on when it compares entry lists. Serialization goes
 * through IKVM's helpers.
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
    public class MonitorListEntry : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
    {
        private const long serialVersionUID = 1L;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string id;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string cdrId;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string callercallerid;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string calledcallerid;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string callbacknumber;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string file;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.Date monitortimestart;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.Date monitortimeend;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private long duration;

        [LineNumberTable(25)]
        public MonitorListEntry()
        {
        }

        public virtual string getId()
        {
            return this.id;
        }

        public virtual void setId(string id)
        {
            this.id = id;
        }

        public virtual string getCallercallerid()
        {
            return this.callercallerid;
        }

        public virtual void setCallercallerid(string callercallerid)
        {
            this.callercallerid = callercallerid;
        }

        public virtual string getCalledcallerid()
        {
            return this.calledcallerid;
        }

        public virtual void setCalledcallerid(string calledcallerid)
        {
            this.calledcallerid = calledcallerid;
        }

        public virtual string getCallbacknumber()
        {
            return this.callbacknumber;
        }

        public virtual void setCallbacknumber(string callbacknumber)
        {
            this.callbacknumber = callbacknumber;
        }

        public virtual string getFile()
        {
            return this.file;
        }

        public virtual void setFile(string file)
        {
            this.file = file;
        }

        public virtual global::java.util.Date getMonitortimestart()
        {
            return this.monitortimestart;
        }

        public virtual void setMonitortimestart(global::java.util.Date monitortimestart)
        {
            this.monitortimestart = monitortimestart;
        }

        public virtual global::java.util.Date getMonitortimeend()
        {
            return this.monitortimeend;
        }

        public virtual void setMonitortimeend(global::java.util.Date monitortimeend)
        {
            this.monitortimeend = monitortimeend;
        }

        public virtual long getDuration()
        {
            return this.duration;
        }

        public virtual void setDuration(long duration)
        {
            this.duration = duration;
        }

        public virtual string getCdrId()
        {
            return this.cdrId;
        }

        public virtual void setCdrId(string cdrId)
        {
            this.cdrId = cdrId;
        }

        [LineNumberTable(new byte[]
		{
			160, 95, 99, 98, 124, 124, 124, 124, 119, 124,
			124, 124, 124
		})]
        public override int hashCode()
        {
            // Starts at 1, and for each field multiplies by 31 and adds that field's hash, with
            // null adding 0. Strings are hashed through the Java String hash helper rather than
            // .NET GetHashCode, so the value does not change from one process run to the next.
            int num = 1;
            num = 31 * num + ((this.callbacknumber != null) ? global::java.lang.String.instancehelper_hashCode(this.callbacknumber) : 0);
            num = 31 * num + ((this.calledcallerid != null) ? global::java.lang.String.instancehelper_hashCode(this.calledcallerid) : 0);
            num = 31 * num + ((this.callercallerid != null) ? global::java.lang.String.instancehelper_hashCode(this.callercallerid) : 0);
            num = 31 * num + ((this.cdrId != null) ? global::java.lang.String.instancehelper_hashCode(this.cdrId) : 0);
            // Folds the 64-bit duration into 32 bits by XORing its high half onto its low half.
            // Example: duration 4294967301 (2^32 + 5) gives 5 XOR 1 = 4 after the int cast.
            num = 31 * num + (int)((ulong)this.duration ^ (ulong)this.duration >> 32);
            num = 31 * num + ((this.file != null) ? global::java.lang.String.instancehelper_hashCode(this.file) : 0);
            num = 31 * num + ((this.id != null) ? global::java.lang.String.instancehelper_hashCode(this.id) : 0);
            // Date.hashCode derives from the millisecond value, so Dates for the same instant hash
            // alike.
            num = 31 * num + ((this.monitortimeend != null) ? this.monitortimeend.hashCode() : 0);
            return 31 * num + ((this.monitortimestart != null) ? this.monitortimestart.hashCode() : 0);
        }

        [LineNumberTable(new byte[]
		{
			160, 114, 100, 130, 99, 130, 110, 130, 103, 104,
			104, 130, 115, 130, 104, 104, 130, 115, 130, 104,
			104, 130, 115, 130, 104, 104, 130, 115, 130, 110,
			130, 104, 104, 130, 115, 130, 104, 104, 130, 115,
			130, 104, 104, 130, 115, 130, 104, 104, 130, 115,
			130
		})]
        public override bool equals(object obj)
        {
            // Identity, null and exact runtime type are checked first, so a subclass instance
            // never equals a plain MonitorListEntry.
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
            global::de.cyteren.integration.uci.java.v30.types.MonitorListEntry monitorListEntry = (global::de.cyteren.integration.uci.java.v30.types.MonitorListEntry)obj;

            // Each string is compared null-safely: two nulls match, and one null against a value
            // does not. Otherwise .NET String.Equals compares ordinally and case-sensitively, so
            // "A1" and "a1" differ.
            if (this.callbacknumber == null)
            {
                if (monitorListEntry.callbacknumber != null)
                {
                    return false;
                }
            }
            else if (!this.callbacknumber.Equals(monitorListEntry.callbacknumber))
            {
                return false;
            }

            if (this.calledcallerid == null)
            {
                if (monitorListEntry.calledcallerid != null)
                {
                    return false;
                }
            }
            else if (!this.calledcallerid.Equals(monitorListEntry.calledcallerid))
            {
                return false;
            }

            if (this.callercallerid == null)
            {
                if (monitorListEntry.callercallerid != null)
                {
                    return false;
                }
            }
            else if (!this.callercallerid.Equals(monitorListEntry.callercallerid))
            {
                return false;
            }

            if (this.cdrId == null)
            {
                if (monitorListEntry.cdrId != null)
                {
                    return false;
                }
            }
            else if (!this.cdrId.Equals(monitorListEntry.cdrId))
            {
                return false;
            }

            // duration is compared by value between cdrId and file, matching its place in the
            // alphabetical order that hashCode uses.
            if (this.duration != monitorListEntry.duration)
            {
                return false;
            }
            if (this.file == null)
            {
                if (monitorListEntry.file != null)
                {
                    return false;
                }
            }
            else if (!this.file.Equals(monitorListEntry.file))
            {
                return false;
            }

            if (this.id == null)
            {
                if (monitorListEntry.id != null)
                {
                    return false;
                }
            }
            else if (!this.id.Equals(monitorListEntry.id))
            {
                return false;
            }

            // Date.equals compares millisecond values, so separate Date objects for the same
            // instant count as equal.
            if (this.monitortimeend == null)
            {
                if (monitorListEntry.monitortimeend != null)
                {
                    return false;
                }
            }
            else if (!this.monitortimeend.equals((object)monitorListEntry.monitortimeend))
            {
                return false;
            }

            if (this.monitortimestart == null)
            {
                if (monitorListEntry.monitortimestart != null)
                {
                    return false;
                }
            }
            else if (!this.monitortimestart.equals((object)monitorListEntry.monitortimestart))
            {
                return false;
            }
            return true;
        }

        [LineNumberTable(305)]
        public override string toString()
        {
            // Prints the fields in declaration order, not in the alphabetical order that equals
            // uses, e.g. MonitorListEntry [id=1, cdrId=null, ...]. Null strings and Dates print as
            // null.
            return new StringBuilder().append("MonitorListEntry [id=").append(this.id).append(", cdrId=").append(this.cdrId).append(", callercallerid=")
                    .append(this.callercallerid).append(", calledcallerid=").append(this.calledcallerid).append(", callbacknumber=")
                    .append(this.callbacknumber).append(", file=").append(this.file).append(", monitortimestart=")
                    .append((object)this.monitortimestart).append(", monitortimeend=").append((object)this.monitortimeend).append(", duration=")
                    .append(this.duration).append("]").toString();
        }
        
        [global::IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(global::de.cyteren.integration.uci.java.v30.types.MonitorListEntry instance)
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
        protected MonitorListEntry(SerializationInfo info, StreamingContext context)
        {
            global::ikvm.@internal.Serialization.readObject((object)this, info);
        }
    }
}
