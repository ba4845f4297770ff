/*
 * Creates daemon threads for RPC work inside one named ThreadGroup. Each thread is named
 * group-name-threadId and gets a shared uncaught exception handler, which by default logs the
 * error and interrupts the thread. Because all threads share the group,
 * printStackTracesOfLiveThreads can dump the stacks of the threads the group currently holds.
 */
namespace de.cyteren.com.rpc.common
{
    using java.lang;
    using java.util.concurrent;
    using org.apache.logging.log4j;
    using IKVM.Runtime;

    public class RpcThreadFactory : Object, ThreadFactory
    {
        private static Logger log = LogManager.getLogger(ClassLiteral<RpcThreadFactory>.Value);

        private ThreadGroup group;

		private Thread.UncaughtExceptionHandler exceptionHandler;

        [System.Runtime.CompilerServices.SpecialName]
        public static void __clinit()
        {
        }

        /// <summary>
        /// Passing null makes the other constructor install the default
        /// RpcUncaughtExceptionHandler.
        /// </summary>
        public RpcThreadFactory(string threadGroupName) : this(threadGroupName, (Thread.UncaughtExceptionHandler) null)
        {
        }

        public RpcThreadFactory(string threadGroupName, Thread.UncaughtExceptionHandler exceptionHandler)
        {
            group = new ThreadGroup(threadGroupName);
            if (exceptionHandler != null)
            {
                this.exceptionHandler = exceptionHandler;
            }
            else
            {
                this.exceptionHandler = new RpcUncaughtExceptionHandler();
            }
        }

        private void printStackTrace(Thread t, StringBuilder sb)
        {
            if (t == null)
            {
                return;
            }
            sb.append("====== " + t.getName() + "======\n");
            StackTraceElement[] array = t.getStackTrace();
            int num = array.Length;
            for (int i = 0; i < num; i++)
            {
                StackTraceElement stackTraceElement = array[i];
                sb.append(stackTraceElement.toString());
                sb.append("\n");
            }
            sb.append("==============");
        }

        public virtual CharSequence printStackTracesOfLiveThreads()
        {
            StringBuilder sb = new StringBuilder("'" + group.getName() + "' Threads: " + group.activeCount() + "\n");
            // activeCount is only an estimate, so the array gets two spare slots. enumerate with
            // recurse set to false copies only direct members and returns how many slots it
            // filled; with three threads it fills slots 0 to 2, which are then printed from 2 down
            // to 0.
            Thread[] array = new Thread[group.activeCount() + 2];
            int num = group.enumerate(array, false);
            while (num > 0)
            {
                num--;
                Thread t = array[num];
                printStackTrace(t, sb);
            }
            return CharSequence.Cast(sb);
        }

        public virtual Thread newThread(Runnable runnable)
        {
            Thread thread = new Thread(group, runnable);
            thread.setName(group.getName() + "-" + thread.getId());
            thread.setUncaughtExceptionHandler(exceptionHandler);
            // Daemon threads do not keep the JVM running once all non-daemon threads have
            // finished.
            thread.setDaemon(true);
            return thread;
        }

        internal class RpcUncaughtExceptionHandler : Object, Thread.UncaughtExceptionHandler
        {
            public virtual void uncaughtException(Thread t, System.Exception e)
            {
                // Logs the failure and then interrupts the failing thread; a java.lang.Exception
                // thrown by interrupt is swallowed, while any other throwable is rethrown.
                log.error("uncaughtException: Uncaught Exception in thread " + t.getName(), e);
                try
                {
                    t.interrupt();
                }
                catch (System.Exception ex)
                {
                    if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
                    {
                        throw;
                    }
                }
            }

            internal RpcUncaughtExceptionHandler()
            {
            }
        }
    }
}
