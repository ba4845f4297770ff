// Stand-in for the Java class library: the java.util.concurrent interfaces, maps, copy-on-write collections,
// TimeUnit, CountDownLatch and RejectedExecutionException, over System.Threading.
using System.Threading;

namespace java.util.concurrent
{
	public interface Executor
	{
		void execute(java.lang.Runnable command);
	}

	public interface ThreadFactory
	{
		java.lang.Thread newThread(java.lang.Runnable r);
	}

	public interface ConcurrentMap : Map
	{
		bool remove(object key, object value);
	}

	public interface BlockingQueue : Collection
	{
		bool offer(object e);
		object poll(long timeout, TimeUnit unit);
		object take();
		int drainTo(Collection c);
	}

	public class RejectedExecutionException : java.lang.RuntimeException
	{
		public RejectedExecutionException() { }
		public RejectedExecutionException(string message) : base(message) { }
	}

	/// <summary>A map that every thread may use at once; iterators see a snapshot and never fail.</summary>
	public class ConcurrentHashMap : AbstractMap, ConcurrentMap
	{
		public ConcurrentHashMap() { }
		/// <summary>
		/// The capacity argument is ignored; Java's constructor throws IllegalArgumentException
		/// when it is negative.
		/// </summary>
		public ConcurrentHashMap(int initialCapacity) { }
		/// <summary>
		/// All three arguments are ignored; Java throws IllegalArgumentException for a negative
		/// initialCapacity, a loadFactor not above zero or a concurrencyLevel not above zero.
		/// </summary>
		public ConcurrentHashMap(int initialCapacity, float loadFactor, int concurrencyLevel) { }
	}

	/// <summary>A thread-safe list whose iterators walk the contents as they were when the iterator was made.</summary>
	public class CopyOnWriteArrayList : AbstractList
	{
		public CopyOnWriteArrayList() { }

		public override int size() { lock (items) return base.size(); }
		public override object get(int index) { lock (items) return base.get(index); }
		public override object set(int index, object element) { lock (items) return base.set(index, element); }
		public override bool add(object o) { lock (items) return base.add(o); }
		public override void add(int index, object element) { lock (items) base.add(index, element); }
		public override object remove(int index) { lock (items) return base.remove(index); }
		public override bool remove(object o) { lock (items) return base.remove(o); }
		public override int indexOf(object o) { lock (items) return base.indexOf(o); }
		public override bool addAll(Collection c) { object[] a = c.toArray(); lock (items) { items.AddRange(a); return a.Length != 0; } }
		public override void clear() { lock (items) base.clear(); }
		public override object[] toArray() { lock (items) return base.toArray(); }
		public override Iterator iterator() => new SnapshotIterator(toArray(), null);
	}

	/// <summary>A thread-safe set in insertion order whose iterators walk a snapshot.</summary>
	public class CopyOnWriteArraySet : AbstractSet
	{
		private readonly HashSet set = new HashSet();

		public CopyOnWriteArraySet() { }

		public override int size() => set.size();
		public override bool contains(object o) => set.contains(o);
		public override bool add(object o) => set.add(o);
		public override bool remove(object o) => set.remove(o);
		public override void clear() => set.clear();
		public override object[] toArray() => set.toArray();
		public override Iterator iterator() => new SnapshotIterator(set.toArray(), null);
	}

	public sealed class TimeUnit : java.lang.Object
	{
		/// <summary>
		/// Only three units exist; Java's TimeUnit also has NANOSECONDS, MICROSECONDS, HOURS and
		/// DAYS.
		/// </summary>
		public static readonly TimeUnit MILLISECONDS = new TimeUnit("MILLISECONDS", 1);
		public static readonly TimeUnit SECONDS = new TimeUnit("SECONDS", 1000);
		public static readonly TimeUnit MINUTES = new TimeUnit("MINUTES", 60000);

		private readonly string unitName;
		private readonly long millis;

		private TimeUnit(string name, long millis)
		{
			unitName = name;
			this.millis = millis;
		}

		public long toMillis(long duration)
		{
			if (duration > long.MaxValue / millis)
				return long.MaxValue;
			if (duration < long.MinValue / millis)
				return long.MinValue;
			return duration * millis;
		}

		public string name() => unitName;
		public override string toString() => unitName;
	}

	public class CountDownLatch : java.lang.Object
	{
		private readonly object sync = new object();
		private long count;

		public CountDownLatch(int count)
		{
			if (count < 0)
				throw new java.lang.IllegalArgumentException("count < 0");
			this.count = count;
		}

		public virtual void @await()
		{
			lock (sync)
			{
				while (count > 0)
					Interruptible.wait(sync, Timeout.Infinite);
			}
		}

		public virtual void countDown()
		{
			lock (sync)
			{
				if (count > 0 && --count == 0)
					Monitor.PulseAll(sync);
			}
		}

		public virtual long getCount()
		{
			lock (sync)
				return count;
		}
	}

	/// <summary>Waits that end in Java's InterruptedException when the thread is interrupted.</summary>
	internal static class Interruptible
	{
		internal static bool wait(object sync, int millis)
		{
			try
			{
				return Monitor.Wait(sync, millis);
			}
			catch (ThreadInterruptedException e)
			{
				java.lang.Thread.interrupted();
				throw new java.lang.InterruptedException(e.Message);
			}
		}

		internal static int clamp(long millis) => millis <= 0 ? 0 : (int)System.Math.Min(millis, int.MaxValue);
	}
}
