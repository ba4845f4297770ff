/*
 * Holds one phone entry as plain mutable state: two integer ids, a number string, an integer
 * delay, two boolean flags and a list of FmcScheduleEntry objects. Every field is tagged RpcValue
 * with minVersion 30 inside an RpcValueObject class. .NET serialization goes through IKVM's
 * Serialization helper: GetObjectData writes the fields into a SerializationInfo and the protected
 * constructor reads them back. The getters and setters add no checks, so any value, null included,
 * is stored as given.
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
	public class FmcPhone : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
	{
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private int fmcId;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private int telephoneId;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private string number;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private int delay;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private bool active;

		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private bool confirm;

		[Signature("Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FmcScheduleEntry;>;")]
		[global::de.cyteren.com.rpc.annotation.RpcValue(minVersion = 30)]
		private global::java.util.List schedules;

		// Java serialization stream identifier; changing it stops data written under the old value
		// from being read back as this class.
		private const long serialVersionUID = 36387062683863045L;

		[LineNumberTable(new byte[]
		{
			159,
			159,
			200,
			167,
			167,
			171,
			167,
			167,
			167
		})]
		public FmcPhone()
		{
			this.fmcId = 0;
			this.telephoneId = 0;
			this.number = "";
			this.delay = 0;
			this.active = false;
			this.confirm = false;
			// Starting with an empty ArrayList means getSchedules on a new object returns a list
			// that can be added to rather than null.
			this.schedules = new global::java.util.ArrayList();
		}

		[LineNumberTable(44)]
		public override string toString()
		{
			// Only number is shown: number "0301" gives FmcPhone{number='0301'}, and a null number
			// prints as null.
			return new global::java.lang.StringBuilder().append("FmcPhone{number='").append(this.number).append('\'').append('}').toString();
		}

		public virtual string getNumber()
		{
			return this.number;
		}

		public virtual void setNumber(string number)
		{
			this.number = number;
		}

		public virtual int getDelay()
		{
			return this.delay;
		}

		public virtual void setDelay(int delay)
		{
			this.delay = delay;
		}

		public virtual bool isActive()
		{
			return this.active;
		}

		public virtual void setActive(bool active)
		{
			this.active = active;
		}

		public virtual bool isConfirm()
		{
			return this.confirm;
		}

		public virtual void setConfirm(bool confirm)
		{
			this.confirm = confirm;
		}

		public virtual int getFmcId()
		{
			return this.fmcId;
		}

		public virtual void setFmcId(int fmcId)
		{
			this.fmcId = fmcId;
		}

		public virtual int getTelephoneId()
		{
			return this.telephoneId;
		}

		public virtual void setTelephoneId(int telephoneId)
		{
			this.telephoneId = telephoneId;
		}

		[Signature("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FmcScheduleEntry;>;")]
		public virtual global::java.util.List getSchedules()
		{
			// Returns the stored list itself, so changes made through it change this object's
			// schedules.
			return this.schedules;
		}

		[Signature("(Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/FmcScheduleEntry;>;)V")]
		public virtual void setSchedules(global::java.util.List schedules)
		{
			// Keeps the caller's list reference rather than a copy; passing null makes
			// getSchedules return null.
			this.schedules = schedules;
		}

		[SecurityCritical, HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			// Forwards to the protected virtual method so a subclass can override what gets
			// written.
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected FmcPhone(SerializationInfo info, StreamingContext context)
		{
			// This constructor does not run the public one, so its defaults are not applied before
			// readObject fills the fields.
			Serialization.readObject(this, info);
		}
	}
}
