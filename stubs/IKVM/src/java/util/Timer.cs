// Stand-in for the Java class library: java.util.Timer and TimerTask, one background thread per timer running
// its tasks in order of due time (one-shot or fixed-delay repetition).
using System.Collections.Generic;
using System.Threading;

namespace java.util
{
	public abstract class TimerTask : java.lang.Object, java.lang.Runnable
	{
		internal const int Virgin = 0, Scheduled = 1, Executed = 2, Cancelled = 3;
		internal readonly object sync = new object();
		internal int state = Virgin;
		internal long nextExecution;
		internal long period;

		protected TimerTask() { }

		public abstract void run();

		/// <summary>Stops further runs; true when this prevented at least one run.</summary>
		public virtual bool cancel()
		{
			lock (sync)
			{
				bool result = state == Scheduled;
				state = Cancelled;
				return result;
			}
		}
	}

	/// <summary>
	/// Only delays counted from now and fixed-delay repetition are offered; Java's Timer also
	/// schedules at a Date and has scheduleAtFixedRate.
	/// </summary>
	public class Timer : java.lang.Object
	{
		private static int serial;
		private readonly List<TimerTask> queue = new List<TimerTask>();
		private bool cancelled;
		private readonly string name;

		public Timer() : this("Timer-" + Interlocked.Increment(ref serial), false) { }
		public Timer(bool isDaemon) : this("Timer-" + Interlocked.Increment(ref serial), isDaemon) { }
		public Timer(string name) : this(name, false) { }

		public Timer(string name, bool isDaemon)
		{
			this.name = name;
			new Thread(mainLoop) { Name = name, IsBackground = isDaemon }.Start();
		}

		/// <summary>
		/// Uses the monotonic tick count, so changes to the system clock do not move due times;
		/// Java's Timer measures with System.currentTimeMillis, which follows clock changes.
		/// </summary>
		private static long now() => System.Environment.TickCount64;

		public virtual void schedule(TimerTask task, long delay)
		{
			if (delay < 0)
				throw new java.lang.IllegalArgumentException("Negative delay.");
			sched(task, now() + delay, 0);
		}

		public virtual void schedule(TimerTask task, long delay, long period)
		{
			if (delay < 0)
				throw new java.lang.IllegalArgumentException("Negative delay.");
			if (period <= 0)
				throw new java.lang.IllegalArgumentException("Non-positive period.");
			sched(task, now() + delay, period);
		}

		private void sched(TimerTask task, long time, long period)
		{
			lock (queue)
			{
				if (cancelled)
					throw new java.lang.IllegalStateException("Timer already cancelled.");
				lock (task.sync)
				{
					if (task.state != TimerTask.Virgin)
						throw new java.lang.IllegalStateException("Task already scheduled or cancelled");
					task.nextExecution = time;
					task.period = period;
					task.state = TimerTask.Scheduled;
				}
				enqueue(task);
				Monitor.PulseAll(queue);
			}
		}

		private void enqueue(TimerTask task)
		{
			int i = queue.FindIndex(t => t.nextExecution > task.nextExecution);
			queue.Insert(i < 0 ? queue.Count : i, task);
		}

		/// <summary>Drops all scheduled tasks and ends the timer's thread; a running task finishes.</summary>
		public virtual void cancel()
		{
			lock (queue)
			{
				cancelled = true;
				queue.Clear();
				Monitor.PulseAll(queue);
			}
		}

		/// <summary>Removes cancelled tasks from the queue and returns how many.</summary>
		public virtual int purge()
		{
			lock (queue)
				return queue.RemoveAll(t => { lock (t.sync) return t.state == TimerTask.Cancelled; });
		}

		private void mainLoop()
		{
			while (true)
			{
				TimerTask task;
				lock (queue)
				{
					while (queue.Count == 0 && !cancelled)
						Monitor.Wait(queue);
					if (cancelled)
						return;
					task = queue[0];
					long wait;
					lock (task.sync)
					{
						if (task.state == TimerTask.Cancelled)
						{
							queue.RemoveAt(0);
							continue;
						}
						long current = now();
						wait = task.nextExecution - current;
						if (wait <= 0)
						{
							queue.RemoveAt(0);
							if (task.period == 0)
								task.state = TimerTask.Executed;
							else
							{
								task.nextExecution = current + task.period;
								enqueue(task);
							}
						}
					}
					if (wait > 0)
					{
						Monitor.Wait(queue, (int)System.Math.Min(wait, int.MaxValue));
						continue;
					}
				}
				try
				{
					task.run();
				}
				catch (System.Exception e)
				{
					// As in Java, a task that throws ends the timer.
					cancel();
					System.Console.Error.WriteLine("Exception in thread \"" + name + "\" " + e);
					return;
				}
			}
		}
	}
}
