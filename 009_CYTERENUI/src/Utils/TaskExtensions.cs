using System;
using System.Reactive.Concurrency;
using System.Threading.Tasks;
using NLog;

namespace CYTEREN.Utils;

/// <summary>
/// Runs a task without awaiting it at the call site (fire and forget): a fault is logged, and the
/// callback gets the result once the task has finished, on the given scheduler where one is named.
/// </summary>
public static class TaskExtensions
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    public static async void Await(this Task task, Action? onCompleted = null, bool continueOnCapturedContext = false)
    {
        try
        {
            await task.ConfigureAwait(continueOnCapturedContext);
            onCompleted?.Invoke();
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
        }
    }

    public static async void Await<T>(this Task<T> task, Action<T> onCompleted, bool continueOnCapturedContext = false)
    {
        try
        {
            var result = await task.ConfigureAwait(continueOnCapturedContext);
            onCompleted?.Invoke(result);
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
        }
    }

    public static async void Await<T>(this Task<T> task, Action<T> onCompleted, IScheduler scheduler)
    {
        try
        {
            var result = await task.ConfigureAwait(false);
            scheduler.Schedule(() => onCompleted?.Invoke(result));
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
        }
    }
}
