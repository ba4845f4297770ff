using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace CYTEREN.UI.Helper;

/// <summary>
/// Runs work on the UI thread: directly when the caller is on it or no application runs,
/// otherwise through the application's dispatcher.
/// </summary>
public static class DispatcherHelper
{
    private static Dispatcher? UiDispatcher
    {
        get
        {
            var dispatcher = Application.Current?.Dispatcher;
            return dispatcher is null || dispatcher.CheckAccess() ? null : dispatcher;
        }
    }

    public static void Invoke(Action action)
    {
        var dispatcher = UiDispatcher;
        if (dispatcher is null)
        {
            action();
            return;
        }

        dispatcher.Invoke(action);
    }

    public static T Invoke<T>(Func<T> func)
    {
        var dispatcher = UiDispatcher;
        return dispatcher is null ? func() : dispatcher.Invoke(func);
    }

    public static async Task InvokeAsync(Action action)
    {
        var dispatcher = UiDispatcher;
        if (dispatcher is null)
        {
            action();
            return;
        }

        await dispatcher.InvokeAsync(action);
    }

    public static async Task<T> InvokeAsync<T>(Func<T> func)
    {
        var dispatcher = UiDispatcher;
        return dispatcher is null ? func() : await dispatcher.InvokeAsync(func);
    }

    /// <summary>
    /// Starts the asynchronous work on the UI thread and waits until it has finished.
    /// </summary>
    public static async Task InvokeAsync(Func<Task> func)
    {
        var dispatcher = UiDispatcher;
        if (dispatcher is null)
        {
            await func();
            return;
        }

        await await dispatcher.InvokeAsync(func);
    }
}
