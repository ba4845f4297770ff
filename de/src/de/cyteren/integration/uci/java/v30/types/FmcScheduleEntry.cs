/*
 * Describes one weekly time window: seven independent day flags plus begin and end times kept as
 * strings. Every field is tagged RpcValue with minVersion 30 and is reached only through plain
 * getters and setters with no checks, so day combinations, time format and begin-before-end order
 * are not enforced here. Serialization is handed to IKVM's Serialization helper in both
 * directions. equals and hashCode are not overridden, so two entries with identical values are
 * unequal unless they are the same object.
 */
using IKVM.Attributes;
using ikvm.@internal;
using System;
using System.Runtime.Serialization;
using System.Security;

namespace de.cyteren.integration.uci.java.v30.types
{
	[global::System.Serializable]
	[global::de.cyteren.com.rpc.annotation.RpcValueObject]
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	public class FmcScheduleEntry : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private bool monday;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private bool tuesday;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private bool wednesday;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private bool thursday;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private bool friday;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private bool saturday;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private bool sunday;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private string timeBegin;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private string timeEnd;

		// Java serialization stream identifier for this class; altering it breaks reading of data
		// written with the old value.
		private const long serialVersionUID = -1372841590623376979L;

		[LineNumberTable(new byte[]
		{
			159,
			157,
			168,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			171
		})]
		public FmcScheduleEntry()
		{
			// A new entry has no day flag set and both times are empty strings, not null.
			this.monday = false;
			this.tuesday = false;
			this.wednesday = false;
			this.thursday = false;
			this.friday = false;
			this.saturday = false;
			this.sunday = false;
			this.timeBegin = "";
			this.timeEnd = "";
		}

		public virtual bool isMonday()
		{
			return this.monday;
		}

		public virtual void setMonday(bool monday)
		{
			this.monday = monday;
		}

		public virtual bool isTuesday()
		{
			return this.tuesday;
		}

		public virtual void setTuesday(bool tuesday)
		{
			this.tuesday = tuesday;
		}

		public virtual bool isWednesday()
		{
			return this.wednesday;
		}

		public virtual void setWednesday(bool wednesday)
		{
			this.wednesday = wednesday;
		}

		public virtual bool isThursday()
		{
			return this.thursday;
		}

		public virtual void setThursday(bool thursday)
		{
			this.thursday = thursday;
		}

		public virtual bool isFriday()
		{
			return this.friday;
		}

		public virtual void setFriday(bool friday)
		{
			this.friday = friday;
		}

		public virtual bool isSaturday()
		{
			return this.saturday;
		}

		public virtual void setSaturday(bool saturday)
		{
			this.saturday = saturday;
		}

		public virtual bool isSunday()
		{
			return this.sunday;
		}

		public virtual void setSunday(bool sunday)
		{
			this.sunday = sunday;
		}

		public virtual string getTimeBegin()
		{
			return this.timeBegin;
		}

		public virtual void setTimeBegin(string timeBegin)
		{
			// Any string is accepted, including null or text that is not a time; setTimeEnd
			// behaves the same way.
			this.timeBegin = timeBegin;
		}

		public virtual string getTimeEnd()
		{
			return this.timeEnd;
		}

		public virtual void setTimeEnd(string timeEnd)
		{
			this.timeEnd = timeEnd;
		}

		[SecurityCritical, HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			// Routes the interface call to the overridable protected method.
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected FmcScheduleEntry(SerializationInfo info, StreamingContext context)
		{
			// Deserialization constructor: field values come from readObject, not from the
			// defaults of the public constructor.
			Serialization.readObject(this, info);
		}
	}
}
