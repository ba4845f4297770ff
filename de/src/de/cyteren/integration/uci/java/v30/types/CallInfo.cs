/*
 * Holds a state, a duration, a number, a description and an optional account id as one
 * serializable value, with equality and hash over all five fields. A new instance starts with an
 * empty number and description, a null account id, a null state and zero duration. Setters store
 * values as given without checks, so null can still come back later.
 */
using System;

using de.cyteren.com.rpc.annotation;
using de.cyteren.integration.uci.java.v30.values;

using java.io;
using java.lang;

namespace de.cyteren.integration.uci.java.v30.types
{
    [Serializable]
	[RpcValueObject]
	public class CallInfo : global::java.lang.Object, Serializable.__Interface
	{

		private const long serialVersionUID = 1L;
		[RpcValue]
		private CallInfoState state;
		[RpcValue]
		private int duration;
		[RpcValue]
		private string number;
		[RpcValue]
		private string description;
		/// <summary>
		/// Integer object rather than int, so null can stand for no account id.
		/// </summary>
		[RpcValue]
		private Integer accountId;

		public CallInfo()
		{
			number = "";
			description = "";
			accountId = null;
		}

		public override string toString()
		{
			return (new StringBuilder()).append("CallInfo [state=").append(state).append(", duration=").append(duration).append(", number=").append(number).append(", description=").append(description).append(", accountId=").append(accountId).append("]").toString();
		}

		public virtual CallInfoState getState()
		{
			return state;
		}

		public virtual void setState(CallInfoState state)
		{
			this.state = state;
		}

		public virtual int getDuration()
		{
			return duration;
		}

		public virtual void setDuration(int duration)
		{
			this.duration = duration;
		}

		public virtual string getNumber()
		{
			return number;
		}

		public virtual void setNumber(string number)
		{
			this.number = number;
		}

		public virtual string getDescription()
		{
			return description;
		}

		public virtual void setDescription(string description)
		{
			this.description = description;
		}

		public virtual Integer getAccountId()
		{
			return accountId;
		}

		public virtual void setAccountId(Integer accountId)
		{
			this.accountId = accountId;
		}

		/// <summary>
		/// Mixes the five fields in a fixed order with the factor 31; a null adds 0 and duration
		/// adds its raw value, and int overflow may wrap, which still gives equal objects equal
		/// results. With account id, description, number and state null and duration 5, the steps
		/// give 31, 961, 29796, 923676, 28633956.
		/// </summary>
		public override int hashCode()
		{
			int result = 1;
			result = 31 * result + ((accountId != null) ? accountId.hashCode() : 0);
			result = 31 * result + ((description != null) ? global::java.lang.String.instancehelper_hashCode(description) : 0);
			result = 31 * result + duration;
			result = 31 * result + ((number != null) ? global::java.lang.String.instancehelper_hashCode(number) : 0);
			result = 31 * result + ((state != null) ? state.hashCode() : 0);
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

			var other = (CallInfo) obj;
			if (accountId == null)
			{
				if (other.accountId != null)
					return false;

			}
			else if (!accountId.equals(other.accountId))
				return false;

			if (description == null)
			{
				if (other.description != null)
					return false;

			}
			else if (!description.Equals(other.description))
				return false;

			if (duration != other.duration)
				return false;

			if (number == null)
			{
				if (other.number != null)
					return false;

			}
			else if (!number.Equals(other.number))
				return false;

			// State is compared by reference, not through equals, so two distinct state objects
			// that equal each other would still make the infos unequal.
			if (state != other.state)
				return false;

			return true;
		}
	}
}
