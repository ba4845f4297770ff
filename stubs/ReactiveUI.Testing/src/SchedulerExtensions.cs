// Stand-in for ReactiveUI.Testing's scheduler extensions: run a block with RxApp's schedulers replaced, advance a TestScheduler in milliseconds.
using System;
using System.Reactive.Concurrency;
using System.Threading;
using Microsoft.Reactive.Testing;

namespace ReactiveUI.Testing
{
	public static class SchedulerExtensions
	{
		// RxApp's schedulers are global, so blocks that replace them run one at a time.
		private static readonly object Gate = new object();

		/// <summary>
		/// Runs <paramref name="block"/> with <paramref name="scheduler"/> as RxApp's main thread and
		/// task pool scheduler, and puts the previous ones back afterwards.
		/// </summary>
		public static void With<T>(this T scheduler, Action<T> block)
			where T : IScheduler
		{
			Monitor.Enter(Gate);
			var mainThreadScheduler = RxApp.MainThreadScheduler;
			var taskpoolScheduler = RxApp.TaskpoolScheduler;
			try
			{
				RxApp.MainThreadScheduler = scheduler;
				RxApp.TaskpoolScheduler = scheduler;
				block(scheduler);
			}
			finally
			{
				RxApp.MainThreadScheduler = mainThreadScheduler;
				RxApp.TaskpoolScheduler = taskpoolScheduler;
				Monitor.Exit(Gate);
			}
		}

		/// <summary>Runs the scheduler up to the given absolute time in milliseconds.</summary>
		public static void AdvanceToMs(this TestScheduler scheduler, double milliseconds) =>
			scheduler.AdvanceTo(TimeSpan.FromMilliseconds(milliseconds).Ticks);
	}
}
