// Stand-in for the Java class library: java.lang Thread, ThreadGroup, ThreadLocal, Runnable and Runtime, over System.Threading.
using System.Collections.Generic;
using System.Linq;

namespace java.lang
{
	public interface Runnable
	{
		void run();
	}

	public class Thread : Object, Runnable
	{
		public interface UncaughtExceptionHandler
		{
			void uncaughtException(Thread t, System.Exception e);
		}

		[System.ThreadStatic] private static Thread current;

		private readonly Runnable target;
		private readonly ThreadGroup group;
		private System.Threading.Thread thread;
		private string name;
		private bool daemon;
		private volatile bool interruptFlag;
		private UncaughtExceptionHandler handler;
		private ClassLoader contextClassLoader;

		public Thread() : this(null, null) { }
		public Thread(Runnable target) : this(null, target) { }

		public Thread(ThreadGroup group, Runnable target)
		{
			Thread parent = currentThread();
			this.group = group ?? parent.group;
			this.target = target;
			daemon = parent.daemon;
			contextClassLoader = parent.contextClassLoader;
			thread = new System.Threading.Thread(body);
			// Java numbers unnamed threads from its own counter starting at 0, while here the
			// suffix is the .NET managed thread id.
			name = "Thread-" + thread.ManagedThreadId;
		}

		/// <summary>The Java view of a thread that .NET started (the main thread, a pool thread).</summary>
		private Thread(System.Threading.Thread running)
		{
			thread = running;
			name = running.Name ?? (running.ManagedThreadId == 1 ? "main" : "Thread-" + running.ManagedThreadId);
			daemon = running.IsBackground;
			group = ThreadGroup.main;
			contextClassLoader = ClassLoader.getSystemClassLoader();
		}

		public static Thread currentThread() => current ??= new Thread(System.Threading.Thread.CurrentThread);

		public static void sleep(long millis)
		{
			Thread self = currentThread();
			if (self.interruptFlag)
			{
				self.interruptFlag = false;
				throw new InterruptedException("sleep interrupted");
			}
			try
			{
				// Java rejects a negative time with IllegalArgumentException. Here -1 sleeps
				// forever, and other negative values throw .NET's ArgumentOutOfRangeException.
				System.Threading.Thread.Sleep(System.TimeSpan.FromMilliseconds(millis));
			}
			catch (System.Threading.ThreadInterruptedException e)
			{
				self.interruptFlag = false;
				throw new InterruptedException("sleep interrupted", e);
			}
		}

		/// <summary>Whether the current thread was interrupted; clears the flag.</summary>
		public static bool interrupted()
		{
			Thread self = currentThread();
			bool was = self.interruptFlag;
			self.interruptFlag = false;
			return was;
		}

		private void body()
		{
			current = this;
			group?.add(this);
			try
			{
				run();
			}
			catch (System.Exception e)
			{
				if (handler != null)
					handler.uncaughtException(this, e);
				else
					System.Console.Error.WriteLine("Exception in thread \"" + name + "\" " + e);
			}
			finally
			{
				group?.remove(this);
			}
		}

		public virtual void run() => target?.run();

		public void start()
		{
			thread.IsBackground = daemon;
			thread.Name = name;
			try
			{
				thread.Start();
			}
			catch (System.Threading.ThreadStateException)
			{
				throw new IllegalThreadStateException();
			}
		}

		public void interrupt()
		{
			interruptFlag = true;
			// A .NET interrupt also breaks a wait to enter a lock, unlike Java. It stays pending
			// until the thread next blocks, even after interrupted() clears interruptFlag.
			thread.Interrupt();
		}

		public void join() => thread.Join();
		public long getId() => thread.ManagedThreadId;
		public string getName() => name;
		public void setName(string name) { this.name = name; if (!thread.IsAlive) thread.Name = name; }
		public void setDaemon(bool on)
		{
			if (thread.IsAlive)
				throw new IllegalThreadStateException();
			daemon = on;
		}
		public ClassLoader getContextClassLoader() => contextClassLoader;
		public void setUncaughtExceptionHandler(UncaughtExceptionHandler h) => handler = h;

		/// <summary>.NET can read only the running thread's stack; for another thread the trace is empty.</summary>
		public StackTraceElement[] getStackTrace()
		{
			if (this != currentThread())
				return new StackTraceElement[0];
			return new System.Diagnostics.StackTrace(1, true).GetFrames()
				.Where(f => f.GetMethod() != null)
				.Select(f => new StackTraceElement(f.GetMethod().DeclaringType == null ? "" : Class.of(f.GetMethod().DeclaringType).getName(), f.GetMethod().Name, f.GetFileName(), f.GetFileLineNumber()))
				.ToArray();
		}

		public override string toString() => "Thread[" + name + "," + (group?.getName() ?? "") + "]";
	}

	public class IllegalThreadStateException : IllegalArgumentException
	{
		public IllegalThreadStateException() { }
	}

	public class ThreadGroup : Object
	{
		internal static readonly ThreadGroup main = new ThreadGroup("main");

		private readonly string name;
		private readonly List<Thread> threads = new List<Thread>();

		public ThreadGroup(string name) { this.name = name; }

		public string getName() => name;

		public int activeCount()
		{
			lock (threads)
				return threads.Count;
		}

		/// <summary>Copies the live threads of the group into the array, as many as fit; returns how many.</summary>
		public int enumerate(Thread[] list, bool recurse)
		{
			lock (threads)
			{
				// The recurse argument is ignored, since these groups hold no subgroups.
				int n = System.Math.Min(list.Length, threads.Count);
				threads.CopyTo(0, list, 0, n);
				return n;
			}
		}

		internal void add(Thread t) { lock (threads) threads.Add(t); }
		internal void remove(Thread t) { lock (threads) threads.Remove(t); }
	}

	public class ThreadLocal : Object
	{
		private readonly System.Threading.ThreadLocal<object> values;

		public ThreadLocal() { values = new System.Threading.ThreadLocal<object>(() => initialValue()); }

		protected virtual object initialValue() => null;
		public virtual object get() => values.Value;
		public virtual void set(object value) => values.Value = value;
		public virtual void remove() => values.Value = initialValue();
	}

	public class Runtime : Object
	{
		private static readonly Runtime runtime = new Runtime();
		private readonly List<Thread> hooks = new List<Thread>();

		private Runtime()
		{
			// The hooks run when the process ends, each on its own thread, as in Java.
			System.AppDomain.CurrentDomain.ProcessExit += (s, e) =>
			{
				Thread[] all;
				lock (hooks)
					all = hooks.ToArray();
				foreach (Thread hook in all)
					hook.start();
				foreach (Thread hook in all)
					hook.join();
			};
		}

		public static Runtime getRuntime() => runtime;

		public void addShutdownHook(Thread hook)
		{
			// Java also refuses a hook that has already started and any hook once shutdown has
			// begun. This stub checks only for duplicates.
			lock (hooks)
			{
				if (hooks.Contains(hook))
					throw new IllegalArgumentException("Hook previously registered");
				hooks.Add(hook);
			}
		}
	}
}
