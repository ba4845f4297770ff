using System;
using System.Reactive.Concurrency;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using NLog;
using CYTEREN.UI.Helper;

namespace CYTEREN.Utils;

/// <summary>
/// Runs a task to its end where it is called, for code that cannot await: on a thread with a
/// dispatcher the dispatcher keeps processing messages meanwhile, so the window stays responsive
/// and a continuation that needs that thread can run. A fault is logged, not thrown. The callback
/// gets the result afterwards: on the given scheduler, on the dispatcher when asked, else at once.
/// </summary>
public static class TaskExtensions
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    public static void Await(this Task task, Action? onCompleted = null, bool onDispatcher = false)
    {
        if (TryWait(task))
        {
            Invoke(() => onCompleted?.Invoke(), onDispatcher);
        }
    }

    public static void Await<T>(this Task<T> task, Action<T> onCompleted, bool onDispatcher = false)
    {
        if (TryWait(task))
        {
            Invoke(() => onCompleted?.Invoke(task.Result), onDispatcher);
        }
    }

    public static void Await<T>(this Task<T> task, Action<T> onCompleted, IScheduler scheduler)
    {
        if (TryWait(task))
        {
            scheduler.Schedule(() => Invoke(() => onCompleted?.Invoke(task.Result), false));
        }
    }

    private static bool TryWait(Task task)
    {
        try
        {
            var dispatcher = Dispatcher.FromThread(Thread.CurrentThread);
            if (dispatcher is not null && !task.IsCompleted)
            {
                var frame = new DispatcherFrame();
                task.ContinueWith(_ => frame.Continue = false, TaskScheduler.Default);
                Dispatcher.PushFrame(frame);
            }

            task.GetAwaiter().GetResult();
            return true;
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
            return false;
        }
    }

    private static void Invoke(Action action, bool onDispatcher)
    {
        try
        {
            if (onDispatcher)
            {
                DispatcherHelper.Invoke(action);
            }
            else
            {
                action();
            }
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
        }
    }
}
