/*
 * Groups a start-time window, an order property and direction, offset and limit counters, a total
 * count and a list of MonitorListEntry values into one serializable RPC value object. Every field
 * is a plain get/set pair with no validation. Only the parameterless constructor is public, so a
 * new instance starts with null references and zero counters. equals and hashCode cover all eight
 * fields in alphabetical order, and toString prints them in declaration order. Serialization is
 * delegated to IKVM's helpers through the ISerializable members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.values;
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
    public class MonitorList : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
    {
        private const long serialVersionUID = 1L;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.Date startBefore;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::java.util.Date startAfter;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private MonitorListEntryProperties orderProperty;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private OrderDirection orderDirection;

        // The paging counters are primitive ints, so values never set read as 0 rather than null,
        // and nothing checks their range.
        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private int countOffset;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private int countLimit;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private int totalCount;

        [global::de.cyteren.com.rpc.annotation.RpcValue(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        [Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/MonitorListEntry;>;")]
        private List entries;

        [LineNumberTable(26)]
        public MonitorList()
        {
        }

        public virtual global::java.util.Date getStartBefore()
        {
            return this.startBefore;
        }

        public virtual void setStartBefore(global::java.util.Date startBefore)
        {
            this.startBefore = startBefore;
        }

        public virtual global::java.util.Date getStartAfter()
        {
            return this.startAfter;
        }

        public virtual void setStartAfter(global::java.util.Date startAfter)
        {
            this.startAfter = startAfter;
        }

        public virtual global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties getOrderProperty()
        {
            return this.orderProperty;
        }

        public virtual void setOrderProperty(global::de.cyteren.integration.uci.java.v30.values.MonitorListEntryProperties orderProperty)
        {
            this.orderProperty = orderProperty;
        }

        public virtual global::de.cyteren.integration.uci.java.v30.values.OrderDirection getOrderDirection()
        {
            return this.orderDirection;
        }

        public virtual void setOrderDirection(global::de.cyteren.integration.uci.java.v30.values.OrderDirection orderDirection)
        {
            this.orderDirection = orderDirection;
        }

        public virtual int getCountOffset()
        {
            return this.countOffset;
        }

        public virtual void setCountOffset(int countOffset)
        {
            this.countOffset = countOffset;
        }

        public virtual int getCountLimit()
        {
            return this.countLimit;
        }

        public virtual void setCountLimit(int countLimit)
        {
            this.countLimit = countLimit;
        }

        public virtual int getTotalCount()
        {
            return this.totalCount;
        }

        public virtual void setTotalCount(int totalCount)
        {
            this.totalCount = totalCount;
        }

        [Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/MonitorListEntry;>;")]
        public virtual List getEntries()
        {
            return this.entries;
        }

        [Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/MonitorListEntry;>;)V")]
        public virtual void setEntries(List entries)
        {
            this.entries = entries;
        }

        [LineNumberTable(new byte[]
		{
			160, 91, 99, 98, 108, 108, 124, 124, 124, 124,
			124, 108
		})]
        public override int hashCode()
        {
            // Starts at 1, and for each field multiplies by 31 and adds that field's hash, with
            // null counting as 0. Fields go in alphabetical order, the same order equals checks
            // them. Example with countLimit 10 and all else zero or null: 1 becomes 41, then 31*41
            // = 1271 after countOffset, and each later field multiplies by 31 again.
            int num = 1;
            num = 31 * num + this.countLimit;
            num = 31 * num + this.countOffset;
            num = 31 * num + ((this.entries != null) ? this.entries.hashCode() : 0);
            // The local copy of orderDirection lets the null test and the hashCode call read one
            // value.
            int num2 = 31 * num;
            OrderDirection orderDirection = this.orderDirection;
            num = num2 + ((orderDirection != null) ? orderDirection.hashCode() : 0);
            num = 31 * num + ((this.orderProperty != null) ? this.orderProperty.hashCode() : 0);
            num = 31 * num + ((this.startAfter != null) ? this.startAfter.hashCode() : 0);
            num = 31 * num + ((this.startBefore != null) ? this.startBefore.hashCode() : 0);
            return 31 * num + this.totalCount;
        }

        [LineNumberTable(new byte[]
		{
			160, 111, 100, 130, 99, 130, 110, 130, 103, 110,
			130, 110, 130, 104, 104, 130, 115, 130, 110, 130,
			110, 130, 104, 104, 130, 115, 130, 104, 104, 130,
			115, 130, 110, 130
		})]
        public override bool equals(object obj)
        {
            // Cheap checks come first: identity, then null, then exact runtime type, so a subclass
            // never compares equal.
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
            global::de.cyteren.integration.uci.java.v30.types.MonitorList monitorList = (global::de.cyteren.integration.uci.java.v30.types.MonitorList)obj;
            // From here on, the first field that differs returns false, following the same
            // alphabetical order that hashCode uses.
            if (this.countLimit != monitorList.countLimit)
            {
                return false;
            }
            if (this.countOffset != monitorList.countOffset)
            {
                return false;
            }

            // Two null lists are equal, and a null list never equals a non-null one. Otherwise
            // List.equals compares the elements pairwise in order, which uses each
            // MonitorListEntry's own equals.
            if (this.entries == null)
            {
                if (monitorList.entries != null)
                {
                    return false;
                }
            }
            else if (!this.entries.equals((object)monitorList.entries))
            {
                return false;
            }

            // Reference comparison: two distinct objects that would be equal by equals still make
            // the lists unequal here.
            if (this.orderDirection != monitorList.orderDirection)
            {
                return false;
            }
            if (this.orderProperty != monitorList.orderProperty)
            {
                return false;
            }

            // Date.equals compares millisecond time values, so two separate Date objects for the
            // same instant are equal.
            if (this.startAfter == null)
            {
                if (monitorList.startAfter != null)
                {
                    return false;
                }
            }
            else if (!this.startAfter.equals((object)monitorList.startAfter))
            {
                return false;
            }

            if (this.startBefore == null)
            {
                if (monitorList.startBefore != null)
                {
                    return false;
                }
            }
            else if (!this.startBefore.equals((object)monitorList.startBefore))
            {
                return false;
            }

            if (this.totalCount != monitorList.totalCount)
            {
                return false;
            }
            return true;
        }

        [LineNumberTable(281)]
        public override string toString()
        {
            // Prints the fields in declaration order with entries last. Appending the list calls
            // its toString, which includes every entry's toString, so a large page yields a long
            // string.
            return new StringBuilder().append("MonitorList [startBefore=").append((object)this.startBefore).append(", startAfter=")
                    .append((object)this.startAfter).append(", orderProperty=").append((object)this.orderProperty).append(", orderDirection=")
                    .append((object)this.orderDirection).append(", countOffset=").append(this.countOffset).append(", countLimit=")
                    .append(this.countLimit).append(", totalCount=").append(this.totalCount).append(", entries=").append((object)this.entries)
                    .append("]").toString();
        }
        
        [global::IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(global::de.cyteren.integration.uci.java.v30.types.MonitorList instance)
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
        protected MonitorList(SerializationInfo info, StreamingContext context)
        {
            global::ikvm.@internal.Serialization.readObject((object)this, info);
        }
    }
}
