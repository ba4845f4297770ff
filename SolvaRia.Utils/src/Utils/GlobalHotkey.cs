/*
 * Keeps a static table from hot key id to GlobalHotkey object, shared by all instances.
 * TryRegister and Dispose pass their Win32 call to RunOnMessageThread. On first use,
 * RunOnMessageThread starts the message thread through EnsureMessageThread. It then queues the
 * call in PendingCalls and wakes that thread with a WM_APP message. The message loop runs the
 * queued calls on WM_APP. On WM_HOTKEY it looks up the id carried in wParam and hands the press to
 * that object's Invoke. The thread is started once and is a background thread, so it does not keep
 * the process alive.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using NLog;

namespace SolvaRia.Utils.Utils;

/// <summary>
/// A system-wide hot key (Win32 RegisterHotKey). All hot keys are registered on one background
/// thread that runs a message loop and receives WM_HOTKEY; the callback runs on the
/// synchronization context of the thread that registered the hot key (the UI thread in a desktop
/// application), or on the background thread when there is none.
/// </summary>
public sealed class GlobalHotkey : IDisposable
{
    /// <summary>
    /// WM_HOTKEY; its wParam is the id that was passed to RegisterHotKey.
    /// </summary>
    private const uint WmHotkey = 0x0312;
    /// <summary>
    /// WM_APP is posted only to wake the loop so it drains PendingCalls; it carries no data.
    /// </summary>
    private const uint WmApp = 0x8000;
    /// <summary>
    /// PM_NOREMOVE: the first PeekMessage only creates the queue and leaves any message in it.
    /// </summary>
    private const uint PmNoremove = 0x0000;
    /// <summary>
    /// How long a caller waits for the message thread before RunOnMessageThread throws
    /// TimeoutException.
    /// </summary>
    private static readonly TimeSpan CallTimeout = TimeSpan.FromSeconds(5);

    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();
    private static readonly object ThreadLock = new();
    /// <summary>
    /// Calls waiting to run on the message thread; filled by RunOnMessageThread and emptied on
    /// WM_APP.
    /// </summary>
    private static readonly ConcurrentQueue<Action> PendingCalls = new();
    /// <summary>
    /// Maps id to hot key and also serves as its own lock; a later registration with the same id
    /// replaces the entry.
    /// </summary>
    private static readonly Dictionary<int, GlobalHotkey> Registrations = new();
    /// <summary>
    /// Win32 id of the message thread; 0 means it has not been started yet. It is written only
    /// under ThreadLock.
    /// </summary>
    private static uint _messageThreadId;
    /// <summary>
    /// Managed id of the message thread, used to spot calls made from a callback running on that
    /// thread.
    /// </summary>
    private static int _messageManagedThreadId;

    private readonly Action _callback;
    /// <summary>
    /// Captured at registration; null means callbacks run on the message thread.
    /// </summary>
    private readonly SynchronizationContext? _synchronizationContext;
    private bool _disposed;

    public int Id { get; }

    private GlobalHotkey(int id, Action callback, SynchronizationContext? synchronizationContext)
    {
        Id = id;
        _callback = callback;
        _synchronizationContext = synchronizationContext;
    }

    /// <summary>
    /// Registers the key (a virtual-key code) with the modifier bits MOD_ALT 1, MOD_CONTROL 2,
    /// MOD_SHIFT 4 and MOD_WIN 8. Returns null when the key is taken by another program or cannot
    /// be registered.
    /// </summary>
    public static GlobalHotkey? TryRegister(int id, int virtualKey, int modifiers, Action callback)
    {
        try
        {
            // The object is built on the caller's thread, so it captures this thread's context and
            // not the message thread's.
            var hotkey = new GlobalHotkey(id, callback, SynchronizationContext.Current);
            var registered = RunOnMessageThread(() => RegisterHotKey(IntPtr.Zero, id, (uint)modifiers, (uint)virtualKey));
            if (!registered)
            {
                Logger.Warn($"Hotkey {id} (key {virtualKey}, modifiers {modifiers}) could not be registered");
                return null;
            }

            // Added only after RegisterHotKey succeeds; until then a WM_HOTKEY for this id finds
            // no entry and is ignored.
            lock (Registrations)
            {
                Registrations[id] = hotkey;
            }

            return hotkey;
        }
        catch (Exception exception)
        {
            Logger.Error(exception, $"Hotkey {id} could not be registered");
            return null;
        }
    }

    /// <summary>
    /// Unregisters the hot key; a second call does nothing.
    /// </summary>
    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;
        lock (Registrations)
        {
            // Removed only while the entry is still this object, so disposing an old hot key
            // leaves a newer entry with the same id in the table.
            if (Registrations.TryGetValue(Id, out var registered) && registered == this)
            {
                Registrations.Remove(Id);
            }
        }

        try
        {
            // Errors from the message thread, such as a timeout or a failed post, are logged and
            // not passed to the caller.
            RunOnMessageThread(() => UnregisterHotKey(IntPtr.Zero, Id));
        }
        catch (Exception exception)
        {
            Logger.Error(exception, $"Hotkey {Id} could not be unregistered");
        }
    }

    private void Invoke()
    {
        void Run()
        {
            try
            {
                _callback();
            }
            catch (Exception exception)
            {
                Logger.Error(exception, $"Hotkey {Id} callback failed");
            }
        }

        // With a context the callback is posted and the loop goes on at once; without one it runs
        // inline and holds the loop until it returns.
        if (_synchronizationContext != null)
        {
            _synchronizationContext.Post(_ => Run(), null);
        }
        else
        {
            Run();
        }
    }

    /// <summary>
    /// RegisterHotKey and UnregisterHotKey with no window act on the calling thread's queue, so
    /// both run on the message thread and the caller waits for the result.
    /// </summary>
    private static bool RunOnMessageThread(Func<bool> call)
    {
        var threadId = EnsureMessageThread();
        // A call from the message thread cannot wait on itself: it would queue work that only this
        // blocked thread can run, and it would time out.
        if (Environment.CurrentManagedThreadId == _messageManagedThreadId)
        {
            // Called from a callback that runs on the message thread itself.
            return call();
        }

        // RunContinuationsAsynchronously keeps continuations of this task from running inline on
        // the message thread when the result is set.
        var result = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        PendingCalls.Enqueue(() =>
        {
            try
            {
                result.SetResult(call());
            }
            catch (Exception exception)
            {
                result.SetException(exception);
            }
        });

        // The posted WM_APP makes GetMessage return, so the loop drains PendingCalls; one message
        // may drain several queued calls.
        if (!PostThreadMessage(threadId, WmApp, UIntPtr.Zero, IntPtr.Zero))
        {
            throw new InvalidOperationException($"Posting to the hotkey thread failed with error {Marshal.GetLastWin32Error()}");
        }

        // On timeout the call stays queued or running and may still finish later; its result is
        // then ignored.
        if (!result.Task.Wait(CallTimeout))
        {
            throw new TimeoutException("The hotkey thread did not answer");
        }

        // Result rethrows an exception set by the call, wrapped in an AggregateException.
        return result.Task.Result;
    }

    private static uint EnsureMessageThread()
    {
        lock (ThreadLock)
        {
            if (_messageThreadId != 0)
            {
                return _messageThreadId;
            }

            // Holds the caller until the new thread has its ids and a message queue, so a
            // PostThreadMessage right after this returns finds the queue.
            using var queueCreated = new ManualResetEventSlim();
            uint threadId = 0;
            Exception? startError = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // PostThreadMessage needs the Win32 thread id, which differs from the managed
                    // one.
                    threadId = GetCurrentThreadId();
                    _messageManagedThreadId = Environment.CurrentManagedThreadId;
                    // The first PeekMessage creates the thread's message queue.
                    PeekMessage(out _, IntPtr.Zero, 0, 0, PmNoremove);
                }
                catch (Exception exception)
                {
                    startError = exception;
                    return;
                }
                finally
                {
                    // Set in finally, so the starting thread is released even when setup throws.
                    queueCreated.Set();
                }

                RunMessageLoop();
            })
            {
                IsBackground = true,
                Name = "GlobalHotkey"
            };
            thread.Start();
            queueCreated.Wait();

            // A setup error is rethrown on the caller's thread; _messageThreadId stays 0, so the
            // next call starts a new thread.
            if (startError != null)
            {
                throw startError;
            }

            _messageThreadId = threadId;
            return threadId;
        }
    }

    private static void RunMessageLoop()
    {
        // GetMessage returns 0 on WM_QUIT and -1 on error; both end the loop and with it the
        // thread.
        while (GetMessage(out var message, IntPtr.Zero, 0, 0) > 0)
        {
            switch (message.Message)
            {
                case WmHotkey:
                    GlobalHotkey? hotkey;
                    lock (Registrations)
                    {
                        // The lookup holds the lock but Invoke runs outside it, so a callback can
                        // register or dispose hot keys without waiting on this lock.
                        Registrations.TryGetValue((int)message.WParam.ToUInt32(), out hotkey);
                    }
                    hotkey?.Invoke();
                    break;
                case WmApp:
                    while (PendingCalls.TryDequeue(out var call))
                    {
                        // Queued calls run one at a time, in the order they were enqueued, on this
                        // thread.
                        call();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// MSG as filled by GetMessage; field order and sizes must match the native layout, with the
    /// POINT split into two ints.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct Msg
    {
        public IntPtr Hwnd;
        public uint Message;
        public UIntPtr WParam;
        public IntPtr LParam;
        public uint Time;
        public int PointX;
        public int PointY;
    }

    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

    [DllImport("user32.dll")]
    private static extern int GetMessage(out Msg lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool PeekMessage(out Msg lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool PostThreadMessage(uint idThread, uint msg, UIntPtr wParam, IntPtr lParam);

    [DllImport("kernel32.dll")]
    private static extern uint GetCurrentThreadId();
}
