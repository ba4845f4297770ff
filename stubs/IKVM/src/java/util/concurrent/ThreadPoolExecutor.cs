// Stand-in for the Java class library: java.util.concurrent.LinkedBlockingQueue and ThreadPoolExecutor, whose
// workers are threads of the given ThreadFactory taking tasks from the queue.
using System.Collections.Generic;
using System.Threading;

namespace java.util.concurrent
{
	/// <summary>A FIFO queue, bounded when given a capacity, whose take/poll wait for an element.</summary>
	public class LinkedBlockingQueue : AbstractCollection, BlockingQueue
	{
		private readonly LinkedList<object> items = new LinkedList<object>();
		private readonly int capacity;

		public LinkedBlockingQueue() : this(int.MaxValue) { }

		public LinkedBlockingQueue(int capacity)
		{
			if (capacity <= 0)
				throw new java.lang.IllegalArgumentException();
			this.capacity = capacity;
		}

		public override int size()
		{
			lock (items)
				return items.Count;
		}

		public virtual bool offer(object e)
		{
			if (e == null)
				throw new java.lang.NullPointerException();
			lock (items)
			{
				if (items.Count >= capacity)
					return false;
				items.AddLast(e);
				Monitor.PulseAll(items);
				return true;
			}
		}

		public override bool add(object e) => offer(e) ? true : throw new java.lang.IllegalStateException("Queue full");

		public virtual object take() => poll(long.MaxValue, (System.Func<bool>)null);
		public virtual object poll(long timeout, TimeUnit unit) => poll(unit.toMillis(timeout), (System.Func<bool>)null);

		/// <summary>Waits up to millis for the head; gives up early, with null, once giveUp says so.</summary>
		internal object poll(long millis, System.Func<bool> giveUp)
		{
			long deadline = System.Environment.TickCount64 + System.Math.Min(millis, long.MaxValue / 2);
			lock (items)
			{
				while (items.Count == 0)
				{
					long left = deadline - System.Environment.TickCount64;
					if (left <= 0 || (giveUp != null && giveUp()))
						return null;
					Interruptible.wait(items, Interruptible.clamp(left));
				}
				object head = items.First.Value;
				items.RemoveFirst();
				return head;
			}
		}

		/// <summary>Makes the threads waiting in poll look at their giveUp condition again.</summary>
		internal void wakeWaiters()
		{
			lock (items)
				Monitor.PulseAll(items);
		}

		public virtual int drainTo(Collection c)
		{
			object[] all;
			lock (items)
			{
				all = new object[items.Count];
				items.CopyTo(all, 0);
				items.Clear();
			}
			foreach (object o in all)
				c.add(o);
			return all.Length;
		}

		public override bool remove(object o)
		{
			lock (items)
			{
				for (var node = items.First; node != null; node = node.Next)
				{
					if (Objects.equals(o, node.Value))
					{
						items.Remove(node);
						return true;
					}
				}
				return false;
			}
		}

		public override void clear()
		{
			lock (items)
				items.Clear();
		}

		public override object[] toArray()
		{
			lock (items)
			{
				var all = new object[items.Count];
				items.CopyTo(all, 0);
				return all;
			}
		}

		public override Iterator iterator()
		{
			object[] all = toArray();
			return new SnapshotIterator(all, i => remove(all[i]));
		}
	}

	/// <summary>
	/// Runs tasks on up to maximumPoolSize worker threads: below corePoolSize a new task starts a worker, else it
	/// waits in the queue; when the queue is full a worker is added up to the maximum, beyond that the task is
	/// rejected. Workers above the core size end after keepAliveTime without work.
	/// </summary>
	public class ThreadPoolExecutor : java.lang.Object, Executor
	{
		private readonly object sync = new object();
		private readonly int corePoolSize;
		private readonly int maximumPoolSize;
		private readonly long keepAliveMillis;
		private readonly BlockingQueue workQueue;
		private readonly ThreadFactory threadFactory;
		private readonly List<java.lang.Thread> workers = new List<java.lang.Thread>();
		private int active;
		private volatile bool shuttingDown;
		private volatile bool stop;

		public ThreadPoolExecutor(int corePoolSize, int maximumPoolSize, long keepAliveTime, TimeUnit unit, BlockingQueue workQueue, ThreadFactory threadFactory)
		{
			if (corePoolSize < 0 || maximumPoolSize <= 0 || maximumPoolSize < corePoolSize || keepAliveTime < 0)
				throw new java.lang.IllegalArgumentException();
			if (workQueue == null || threadFactory == null)
				throw new java.lang.NullPointerException();
			this.corePoolSize = corePoolSize;
			this.maximumPoolSize = maximumPoolSize;
			keepAliveMillis = unit.toMillis(keepAliveTime);
			this.workQueue = workQueue;
			this.threadFactory = threadFactory;
		}

		/// <summary>Runs the class initializer, as the Java code does before first use.</summary>
		public static void __clinit() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ThreadPoolExecutor).TypeHandle);

		public virtual void execute(java.lang.Runnable command)
		{
			if (command == null)
				throw new java.lang.NullPointerException();
			lock (sync)
			{
				if (!shuttingDown)
				{
					if (workers.Count < corePoolSize)
					{
						addWorker(command);
						return;
					}
					if (workQueue.offer(command))
					{
						if (workers.Count == 0)
							addWorker(null);
						return;
					}
					if (workers.Count < maximumPoolSize)
					{
						addWorker(command);
						return;
					}
				}
			}
			throw new RejectedExecutionException("Task " + java.lang.Object.instancehelper_toString(command) + " rejected from " + toString());
		}

		private void addWorker(java.lang.Runnable first)
		{
			java.lang.Thread thread = threadFactory.newThread(new Worker(this, first));
			if (thread == null)
				throw new RejectedExecutionException("the thread factory made no thread");
			workers.Add(thread);
			thread.start();
		}

		private sealed class Worker : java.lang.Object, java.lang.Runnable
		{
			private readonly ThreadPoolExecutor pool;
			private java.lang.Runnable first;

			internal Worker(ThreadPoolExecutor pool, java.lang.Runnable first)
			{
				this.pool = pool;
				this.first = first;
			}

			public void run()
			{
				java.lang.Runnable task = first;
				first = null;
				bool failed = true;
				try
				{
					while (task != null || (task = pool.getTask()) != null)
					{
						pool.changeActive(1);
						try
						{
							task.run();
						}
						finally
						{
							pool.changeActive(-1);
						}
						task = null;
					}
					failed = false;
				}
				finally
				{
					// A task that threw ends its worker (the thread's handler gets the exception); a new
					// worker takes over the queue.
					if (failed)
						pool.workerDied();
				}
			}
		}

		private void changeActive(int delta)
		{
			while (true)
			{
				try
				{
					lock (sync)
						active += delta;
					return;
				}
				catch (ThreadInterruptedException)
				{
				}
			}
		}

		/// <summary>The next task for a worker, or null once the worker is to end (and is no longer counted).</summary>
		private java.lang.Runnable getTask()
		{
			while (true)
			{
				try
				{
					bool timed;
					lock (sync)
					{
						if (stop || (shuttingDown && workQueue.isEmpty()))
						{
							removeWorker();
							return null;
						}
						timed = workers.Count > corePoolSize;
					}
					long wait = timed ? keepAliveMillis : long.MaxValue;
					object task = workQueue is LinkedBlockingQueue queue ? queue.poll(wait, () => shuttingDown) : workQueue.poll(wait, TimeUnit.MILLISECONDS);
					if (task != null)
						return (java.lang.Runnable)task;
					lock (sync)
					{
						if (timed && workers.Count > corePoolSize && workQueue.isEmpty())
						{
							removeWorker();
							return null;
						}
					}
				}
				catch (ThreadInterruptedException)
				{
				}
				catch (java.lang.InterruptedException)
				{
				}
			}
		}

		private void workerDied()
		{
			while (true)
			{
				try
				{
					lock (sync)
					{
						removeWorker();
						if (!stop && !workQueue.isEmpty() && workers.Count == 0)
							addWorker(null);
					}
					return;
				}
				catch (ThreadInterruptedException)
				{
				}
			}
		}

		private void removeWorker()
		{
			workers.Remove(java.lang.Thread.currentThread());
			if (workers.Count == 0 && shuttingDown)
				Monitor.PulseAll(sync);
		}

		/// <summary>Takes no new tasks; queued tasks still run.</summary>
		public virtual void shutdown()
		{
			lock (sync)
				shuttingDown = true;
			(workQueue as LinkedBlockingQueue)?.wakeWaiters();
		}

		/// <summary>Takes no new tasks, interrupts the workers and returns the tasks that never started.</summary>
		public virtual List shutdownNow()
		{
			var notStarted = new java.util.ArrayList();
			java.lang.Thread[] running;
			lock (sync)
			{
				shuttingDown = true;
				stop = true;
				workQueue.drainTo(notStarted);
				running = workers.ToArray();
			}
			foreach (java.lang.Thread t in running)
				t.interrupt();
			(workQueue as LinkedBlockingQueue)?.wakeWaiters();
			return notStarted;
		}

		public virtual bool awaitTermination(long timeout, TimeUnit unit)
		{
			long deadline = System.Environment.TickCount64 + System.Math.Min(unit.toMillis(timeout), long.MaxValue / 2);
			lock (sync)
			{
				while (!(shuttingDown && workers.Count == 0))
				{
					long left = deadline - System.Environment.TickCount64;
					if (left <= 0)
						return false;
					Interruptible.wait(sync, Interruptible.clamp(left));
				}
				return true;
			}
		}

		public virtual bool isShutdown()
		{
			lock (sync)
				return shuttingDown;
		}

		public virtual bool isTerminated()
		{
			lock (sync)
				return shuttingDown && workers.Count == 0;
		}

		public virtual BlockingQueue getQueue() => workQueue;

		public virtual int getActiveCount()
		{
			lock (sync)
				return active;
		}

		public override string toString()
		{
			lock (sync)
				return base.toString() + "[" + (workers.Count == 0 && shuttingDown ? "Terminated" : stop ? "Stopping" : shuttingDown ? "Shutting down" : "Running")
					+ ", pool size = " + workers.Count + ", active threads = " + active + ", queued tasks = " + workQueue.size() + "]";
		}
	}
}
