using System;
using System.Threading.Channels;
using System.Threading.Tasks;
using NLog;

namespace SolvaRia.Utils.Utils;

/// <summary>
/// Hands queued objects one at a time, in the order they were enqueued, to
/// <see cref="HandleQueuedObjectAsync"/> on the thread pool. The next object is taken only after
/// the handling of the previous one has finished.
/// </summary>
public abstract class AsyncQueue<T> : IDisposable
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private readonly Channel<T> _channel = Channel.CreateUnbounded<T>(new UnboundedChannelOptions { SingleReader = true });
    private readonly object _lock = new();
    private Task? _processing;
    private bool _disposed;

    /// <summary>
    /// Handles one queued object. An exception is logged and the queue goes on with the next one.
    /// </summary>
    protected abstract Task HandleQueuedObjectAsync(T queuedObject);

    /// <summary>
    /// Starts handling the queue. Objects enqueued before this call are dropped; a second call does
    /// nothing.
    /// </summary>
    protected void BeginQueueing()
    {
        lock (_lock)
        {
            if (_processing != null || _disposed)
            {
                return;
            }

            _processing = Task.Run(ProcessQueueAsync);
        }
    }

    /// <summary>
    /// Adds an object to the end of the queue. It is dropped when queueing has not begun yet or the
    /// queue is disposed.
    /// </summary>
    protected void Enqueue(T queuedObject)
    {
        lock (_lock)
        {
            if (_processing == null || _disposed)
            {
                Logger.Trace($"{GetType().Name}: queue not running, object dropped");
                return;
            }

            _channel.Writer.TryWrite(queuedObject);
        }
    }

    /// <summary>
    /// Closes the queue for new objects. Objects that are already waiting are still handled, after
    /// which the queue ends.
    /// </summary>
    public virtual void Dispose()
    {
        lock (_lock)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            _channel.Writer.TryComplete();
        }

        GC.SuppressFinalize(this);
    }

    private async Task ProcessQueueAsync()
    {
        await foreach (var queuedObject in _channel.Reader.ReadAllAsync().ConfigureAwait(false))
        {
            try
            {
                await HandleQueuedObjectAsync(queuedObject).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                Logger.Error(exception, $"{GetType().Name}: handling a queued object failed");
            }
        }
    }
}
