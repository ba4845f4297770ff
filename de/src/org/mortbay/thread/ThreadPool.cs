/*
 * Defines a pool that accepts Runnable tasks, reports its thread counts and whether threads are
 * scarce, and can be joined.
 */
namespace org.mortbay.thread
{
	public interface ThreadPool
	{
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.lang.InterruptedException" })]
		void join();

		/// <summary>
		/// The bool result means the pool may refuse a task.
		/// </summary>
		bool dispatch(global::java.lang.Runnable r);
		bool isLowOnThreads();
		int getThreads();
		int getIdleThreads();
	}
}
