/*
 * Bundles two date bounds, direction, result and group restriction values, an order property and
 * direction, offset, limit and total counters, and a list of call list entries into one
 * serializable value. All eleven fields take part in equals and hashCode and appear in toString,
 * so the whole bundle, entries included, compares as a value. Every setter stores what it is given
 * without checks. The constructor only fills the group restriction, leaving the other references
 * null and the counters zero.
 */
using System;

using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using de.cyteren.integration.uci.java.v30.values;

using java.io;
using java.lang;
using java.util;

namespace de.cyteren.integration.uci.java.v30.types
{
    [Serializable]
	[RpcValueObject]
	public class CallList : global::java.lang.Object, Serializable.__Interface
	{

		private const long serialVersionUID = 1L;
		[RpcValue]
		private Date startBefore;
		[RpcValue]
		private Date startAfter;
		[RpcValue]
		private CallListEntryDirection directionRestriction;
		[RpcValue]
		private CallListEntryResult resultRestriction;
		[RpcValue]
		private string groupRestriction;
		[RpcValue]
		private CallListEntryProperties orderProperty;
		[RpcValue]
		private OrderDirection orderDirection;
		[RpcValue]
		private int countOffset;
		[RpcValue]
		private int countLimit;
		[RpcValue]
		private int totalCount;
		/// <summary>
		/// The field is a raw List; the attribute records its element type as CallListEntry, which
		/// nothing in this class checks when setEntries is called.
		/// </summary>
		[Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/CallListEntry;>;")]
		[RpcValue]
		private List entries;

        /// <summary>
        /// Group restriction starts empty rather than null; a later setGroupRestriction(null) still
        /// makes it null, which equals and hashCode handle.
        /// </summary>
        public CallList()
        {
            groupRestriction = "";
        }

		public virtual Date getStartBefore()
		{
			return startBefore;
		}

		public virtual void setStartBefore(Date startBefore)
		{
			this.startBefore = startBefore;
		}

		public virtual Date getStartAfter()
		{
			return startAfter;
		}

		public virtual void setStartAfter(Date startAfter)
		{
			this.startAfter = startAfter;
		}

		public virtual CallListEntryDirection getDirectionRestriction()
		{
			return directionRestriction;
		}

		public virtual void setDirectionRestriction(CallListEntryDirection directionRestriction)
		{
			this.directionRestriction = directionRestriction;
		}

		public virtual CallListEntryResult getResultRestriction()
		{
			return resultRestriction;
		}

		public virtual void setResultRestriction(CallListEntryResult resultRestriction)
		{
			this.resultRestriction = resultRestriction;
		}

		public virtual CallListEntryProperties getOrderProperty()
		{
			return orderProperty;
		}

		public virtual void setOrderProperty(CallListEntryProperties orderProperty)
		{
			this.orderProperty = orderProperty;
		}

		public virtual OrderDirection getOrderDirection()
		{
			return orderDirection;
		}

		public virtual void setOrderDirection(OrderDirection orderDirection)
		{
			this.orderDirection = orderDirection;
		}

		public virtual int getCountOffset()
		{
			return countOffset;
		}

		public virtual void setCountOffset(int countOffset)
		{
			this.countOffset = countOffset;
		}

		public virtual int getCountLimit()
		{
			return countLimit;
		}

		public virtual void setCountLimit(int countLimit)
		{
			this.countLimit = countLimit;
		}

		public virtual int getTotalCount()
		{
			return totalCount;
		}

		public virtual void setTotalCount(int totalCount)
		{
			this.totalCount = totalCount;
		}

		public virtual List getEntries()
		{
			return entries;
		}

		/// <summary>
		/// Keeps the caller's list itself, not a copy, so later changes to that list also change
		/// this object's equality and hash.
		/// </summary>
		public virtual void setEntries(List entries)
		{
			this.entries = entries;
		}

		public virtual string getGroupRestriction()
		{
			return groupRestriction;
		}

		public virtual void setGroupRestriction(string groupRestriction)
		{
			this.groupRestriction = groupRestriction;
		}

		/// <summary>
		/// Null fields print as the text null, and entries print through the list's own toString,
		/// so a large list yields a long string.
		/// </summary>
		public override string toString()
		{
			return (new StringBuilder()).append("CallList [startBefore=").append(startBefore).append(", startAfter=").append(startAfter).append(", directionRestriction=").append(directionRestriction).append(", resultRestriction=").append(resultRestriction).append(", groupRestriction=").append(groupRestriction).append(", orderProperty=").append(orderProperty).append(", orderDirection=").append(orderDirection).append(", countOffset=").append(countOffset).append(", countLimit=").append(countLimit).append(", totalCount=").append(totalCount).append(", entries=").append(entries).append("]").toString();
        }

        /// <summary>
        /// Combines eleven fields in a fixed order, each step being result = 31 * result + part;
        /// ints add their value, nulls add 0, and the other fields use their own hashCode, so equal
        /// entry lists give equal parts. With every field null or zero except countLimit 10, the
        /// first step gives 31 + 10 = 41, and each of the ten that follow only multiplies by 31.
        /// </summary>
        public override int hashCode()
		{
			int result = 1;
			result = 31 * result + countLimit;
			result = 31 * result + countOffset;
			result = 31 * result + ((directionRestriction != null) ? directionRestriction.hashCode() : 0);
			result = 31 * result + ((entries != null) ? entries.hashCode() : 0);
			result = 31 * result + ((groupRestriction != null) ? global::java.lang.String.instancehelper_hashCode(groupRestriction) : 0);
			result = 31 * result + ((orderDirection != null) ? orderDirection.hashCode() : 0);
			result = 31 * result + ((orderProperty != null) ? orderProperty.hashCode() : 0);
			result = 31 * result + ((resultRestriction != null) ? resultRestriction.hashCode() : 0);
			result = 31 * result + ((startAfter != null) ? startAfter.hashCode() : 0);
			result = 31 * result + ((startBefore != null) ? startBefore.hashCode() : 0);
			result = 31 * result + totalCount;
			return result;
		}

		public override bool equals(object obj)
		{
			if (this == obj)
				return true;

			if (obj == null)
				return false;

			if (this.GetType() != obj.GetType())
				return false;

			var other = (CallList) obj;
			if (countLimit != other.countLimit)
				return false;

			if (countOffset != other.countOffset)
				return false;

			// The direction, order and result values are compared by reference rather than through
			// equals, unlike the dates, group and entries.
			if (directionRestriction != other.directionRestriction)
				return false;

			// Entries compare through List.equals, which matches element by element in order, so
			// the same entries in another order make the lists unequal.
			if (entries == null)
			{
				if (other.entries != null)
					return false;

			}
			else if (!entries.equals(other.entries))
				return false;


			if (groupRestriction == null)
			{
				if (other.groupRestriction != null)
					return false;

			}
			else if (!groupRestriction.Equals(other.groupRestriction))
				return false;


			if (orderDirection != other.orderDirection)
				return false;

			if (orderProperty != other.orderProperty)
				return false;

			if (resultRestriction != other.resultRestriction)
				return false;

			if (startAfter == null)
			{
				if (other.startAfter != null)
					return false;

			}
			else if (!startAfter.equals(other.startAfter))
				return false;


			if (startBefore == null)
			{
				if (other.startBefore != null)
					return false;

			}
			else if (!startBefore.equals(other.startBefore))
				return false;


			if (totalCount != other.totalCount)
				return false;

			return true;
		}
	}
}
