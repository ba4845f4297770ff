// Stand-in for the Java class library: java.lang.Object, with toString/equals/hashCode joined to the .NET overrides.
using System.Runtime.CompilerServices;
using System.Threading;

namespace java.lang
{
	public class Object
	{
		public virtual string toString() => getClass().getName() + "@" + Integer.toHexString(hashCode());
		public virtual bool equals(object obj) => ReferenceEquals(this, obj);
		public virtual int hashCode() => RuntimeHelpers.GetHashCode(this);
		public Class getClass() => Class.of(GetType());

		public override string ToString() => toString();
		public override bool Equals(object obj) => equals(obj);
		public override int GetHashCode() => hashCode();

		// Java's Object methods for any .NET object (a string, a boxed value, an exception).
		public static Class instancehelper_getClass(object o) => Class.of(o.GetType());
		public static string instancehelper_toString(object o) => Stringify.of(o);
		public static bool instancehelper_equals(object o, object other) => o is Throwable t ? t.equals(other) : o.Equals(other);
		public static int instancehelper_hashCode(object o) => o is Throwable t ? t.hashCode() : o is string s ? String.instancehelper_hashCode(s) : o.GetHashCode();
		public static void instancehelper_wait(object o) => instancehelper_wait(o, 0);

		public static void instancehelper_wait(object o, long millis)
		{
			try
			{
				// If the lock is not held, .NET's SynchronizationLockException escapes here, where
				// Java throws IllegalMonitorStateException.
				if (millis == 0) Monitor.Wait(o);
				else Monitor.Wait(o, System.TimeSpan.FromMilliseconds(millis));
			}
			catch (ThreadInterruptedException e)
			{
				throw new InterruptedException(null, e);
			}
		}

		public static void instancehelper_notifyAll(object o) => Monitor.PulseAll(o);
	}

	/// <summary>Java's string forms of values (String.valueOf / string concatenation).</summary>
	internal static class Stringify
	{
		internal static string of(object o) => o switch
		{
			null => "null",
			string s => s,
			bool b => b ? "true" : "false",
			double d => Double.toString(d),
			float f => Float.toString(f),
			char c => c.ToString(),
			Throwable t => t.toString(),
			_ => o.ToString(),
		};
	}
}
