/*
 * Holds a pair of identifiers, an old one and a new one, as a serializable value whose equality,
 * hash and text form are built from just those two strings; either may be null, and two nulls
 * count as equal.
 */
using System;

using de.cyteren.com.rpc.annotation;

using java.io;
using java.lang;

namespace de.cyteren.integration.uci.java.v30.types
{
    [Serializable]
	[RpcValueObject]
	public class CallIdChanges : global::java.lang.Object, Serializable.__Interface
	{

		/// <summary>
		/// Serialization version stamp; changing it stops previously serialized forms of this class
		/// from being read back.
		/// </summary>
		private const long serialVersionUID = 1L;
		
		[RpcValue]
		protected internal string oldId;
		[RpcValue]
		protected internal string newId;


        public CallIdChanges()
        {
        }

		public virtual string getOldId()
		{
			return oldId;
		}

		public virtual void setOldId(string oldId)
		{
			this.oldId = oldId;
		}

		public virtual string getNewId()
		{
			return newId;
		}

		public virtual void setNewId(string newId)
		{
			this.newId = newId;
		}

		public override string toString()
		{
			return (new StringBuilder()).append("CallIdChanges [oldId=").append(oldId).append(", newId=").append(newId).append("]").toString();
		}

		/// <summary>
		/// Folds newId first and then oldId with the factor 31, with a null adding 0; with both
		/// null the result is 31 * (31 * 1) = 961.
		/// </summary>
		public override int hashCode()
		{
			int result = 1;
			result = 31 * result + ((newId != null) ? global::java.lang.String.instancehelper_hashCode(newId) : 0);
			result = 31 * result + ((oldId != null) ? global::java.lang.String.instancehelper_hashCode(oldId) : 0);
			return result;
		}

		public override bool equals(object obj)
		{
			if (this == obj)
				return true;

			if (obj == null)
				return false;

			// Requires the exact same runtime type, so a subclass instance never equals a plain
			// CallIdChanges even when both ids match.
			if (this.GetType() != obj.GetType())
				return false;

			var other = (CallIdChanges) obj;
			if (newId == null)
			{
				if (other.newId != null)
					return false;

			}
			else if (!newId.Equals(other.newId))
				return false;


			if (oldId == null)
			{
				if (other.oldId != null)
					return false;

			}
			else if (!oldId.Equals(other.oldId))
				return false;


			return true;
		}
	}
}
