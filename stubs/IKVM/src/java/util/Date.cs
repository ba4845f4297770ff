// Stand-in for the Java class library: java.util.Date (milliseconds since 1970 UTC) and java.util.UUID.
using System;

namespace java.util
{
	[Serializable]
	public class Date : java.lang.Object, java.io.Serializable.__Interface
	{
		private long time;

		public Date() : this(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) { }
		public Date(long time) { this.time = time; }

		public virtual long getTime() => time;
		public virtual void setTime(long time) { this.time = time; }
		public virtual bool before(Date when) => time < when.time;
		public virtual bool after(Date when) => time > when.time;
		public new virtual object clone() => MemberwiseClone();

		public override bool equals(object obj) => obj is Date d && d.time == time;
		public override int hashCode() => (int)time ^ (int)(time >> 32);

		/// <summary>Java's form, e.g. "Fri Apr 28 12:00:00 CEST 2023", in the local time zone.</summary>
		public override string toString()
		{
			DateTime local = TimeZoneInfo.ConvertTime(DateTimeOffset.FromUnixTimeMilliseconds(time), TimeZoneInfo.Local).DateTime;
			var culture = System.Globalization.CultureInfo.InvariantCulture;
			return local.ToString("ddd MMM dd HH:mm:ss ", culture) + zoneName(local) + local.ToString(" yyyy", culture);
		}

		/// <summary>
		/// The zone is written as "UTC" or a "GMT+hh:mm" offset, not as Java's zone abbreviation
		/// such as "CET".
		/// </summary>
		private static string zoneName(DateTime local)
		{
			TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(local);
			if (offset == TimeSpan.Zero)
				return "UTC";
			return "GMT" + (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString("hh\\:mm");
		}
	}

	[Serializable]
	public sealed class UUID : java.lang.Object, java.io.Serializable.__Interface
	{
		private readonly Guid value;

		private UUID(Guid value) { this.value = value; }

		public static UUID randomUUID() => new UUID(Guid.NewGuid());

		public override string toString() => value.ToString("D");
		public override bool equals(object obj) => obj is UUID u && u.value == value;
		public override int hashCode() => value.GetHashCode();
	}
}
