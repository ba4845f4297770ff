/*
 * Tracks active file transfers by id and drops any whose byte count stops moving. All registry
 * instances share one daemon timer: registering a transfer adds its registry to a shared set,
 * creates the timer if needed, and then schedules a per-transfer stall check on it. Unregistering
 * removes the transfer, and once no registry holds entries the timer is cancelled and discarded.
 * An hourly purge task removes cancelled checks from the timer queue. The static lock guards the
 * timer and the set; the map itself is concurrent.
 */
using de.cyteren.com.rpc.services.filetransfer.common;
using java.util;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
  public class FileTransferRegistry : java.lang.Object
  {
    /// <summary>
    /// One timer is shared by all registry instances and guarded by syncTimeoutTimer; it exists
    /// only while any registry has entries.
    /// </summary>
    private static Timer timeoutTimer;
    /// <summary>
    /// Registry instances that currently hold at least one transfer; the shared timer is destroyed
    /// only when this set becomes empty.
    /// </summary>
    private static Set registriesWithTransfers = new HashSet();
    private static object syncTimeoutTimer;
    /// <summary>
    /// Maps transfer id to transfer; a concurrent map, so lookups and updates do not take the timer
    /// lock.
    /// </summary>
    private Map registeredFileTransfers;

    
    /// <summary>
    /// Cancelling a java.util.Timer discards all its scheduled tasks and it cannot schedule again,
    /// so the field is nulled to let createTimeoutTimer build a fresh one.
    /// </summary>
    private void destroyTimeoutTimer()
    {
      object syncTimeoutTimer = FileTransferRegistry.syncTimeoutTimer;
      lock (syncTimeoutTimer)
      {
        if (FileTransferRegistry.timeoutTimer == null)
          return;
        FileTransferRegistry.timeoutTimer.cancel();
        FileTransferRegistry.timeoutTimer.purge();
        FileTransferRegistry.timeoutTimer = null;
      }
    }

    
    private void createTimeoutTimer()
    {
      object syncTimeoutTimer = FileTransferRegistry.syncTimeoutTimer;
      lock (syncTimeoutTimer)
      {
        if (FileTransferRegistry.timeoutTimer != null)
          return;
        FileTransferRegistry.timeoutTimer = new Timer("XML-RPC File transfer timeout", true);
        // The purge runs first after one hour and then hourly (3600000 ms), clearing cancelled
        // TimeoutTasks from the queue.
        FileTransferRegistry.timeoutTimer.schedule(new FileTransferRegistry.PurgeTask(this), 3600000L, 3600000L);
      }
    }

    /// <summary>
    /// Runs after every add or remove so the set and the timer follow whether this map is empty;
    /// the nested create and destroy calls re-enter the same lock.
    /// </summary>
    private void createOrDestroyTimeoutTimer()
    {
      lock (FileTransferRegistry.syncTimeoutTimer)
      {
        if (this.registeredFileTransfers.isEmpty())
        {
          FileTransferRegistry.registriesWithTransfers.remove(this);
          if (FileTransferRegistry.registriesWithTransfers.isEmpty())
            this.destroyTimeoutTimer();
        }
        else
        {
          FileTransferRegistry.registriesWithTransfers.add(this);
          this.createTimeoutTimer();
        }
      }
    }

    
    /// <summary>
    /// The timeout is both the first delay and the period, so the transfer is checked every timeout
    /// milliseconds; if no timer exists when the lock is taken, nothing is scheduled.
    /// </summary>
    private void createNewTimoutTask(
      FileTransferBase fileTransfer,
      long timeout)
    {
      FileTransferRegistry.TimeoutTask timeoutTask = new FileTransferRegistry.TimeoutTask(this, fileTransfer);
      object syncTimeoutTimer = FileTransferRegistry.syncTimeoutTimer;
      lock (syncTimeoutTimer)
      {
        if (FileTransferRegistry.timeoutTimer == null)
          return;
        FileTransferRegistry.timeoutTimer.schedule(timeoutTask, timeout, timeout);
      }
    }

    
    public FileTransferRegistry() => this.registeredFileTransfers = new java.util.concurrent.ConcurrentHashMap();

    
    public virtual void registerFileTransfer(
      FileTransferBase fileTransfer,
      long timeout)
    {
      this.registeredFileTransfers.put(fileTransfer.getId(), fileTransfer);
      this.createOrDestroyTimeoutTimer();
      this.createNewTimoutTask(fileTransfer, timeout);
    }

    
    public virtual void unregisterFileTransfer(FileTransferBase fileTransfer)
    {
      this.registeredFileTransfers.remove(fileTransfer.getId());
      // Removing the last transfer of the last registry with entries cancels the shared timer.
      this.createOrDestroyTimeoutTimer();
    }

    
    /// <summary>
    /// Returns null for ids never registered or already unregistered.
    /// </summary>
    public virtual FileTransferBase getFileTransfer(string fileTransferId) => (FileTransferBase) this.registeredFileTransfers.get(fileTransferId);

    static FileTransferRegistry() => FileTransferRegistry.syncTimeoutTimer = new object();

    internal class PurgeTask : TimerTask
    {
      
      internal FileTransferRegistry registry;

      
      internal PurgeTask(FileTransferRegistry registry) => this.registry = registry;

      
      public override void run()
      {
        object syncTimeoutTimer = FileTransferRegistry.syncTimeoutTimer;
        lock (syncTimeoutTimer)
        {
          // The timer may have been destroyed between this task firing and the lock being taken.
          if (FileTransferRegistry.timeoutTimer == null)
            return;
          FileTransferRegistry.timeoutTimer.purge();
        }
      }
    }

    
    internal class TimeoutTask : TimerTask
    {
      private readonly FileTransferBase fileTransfer;
      /// <summary>
      /// Byte count seen at the previous check; it starts at the count at registration.
      /// </summary>
      private long sendBytes;
      
      internal FileTransferRegistry registry;

      
      
      
      public TimeoutTask(FileTransferRegistry registry, FileTransferBase fileTransfer)
      {
        this.registry = registry;
        this.fileTransfer = fileTransfer;
        this.sendBytes = fileTransfer.getTransferredBytes();
      }

      
      public override void run()
      {
        lock (this.fileTransfer)
        {
          if (this.fileTransfer.getState() == FileTransfer.State.RUNNING)
          {
            long transferredBytes = this.fileTransfer.getTransferredBytes();
            // With a 60000 ms timeout, 4096 bytes at one check and 4096 at the next means no
            // progress, so the transfer is timed out; 8192 would just be stored.
            if (transferredBytes == this.sendBytes)
            {
              this.fileTransfer.timeout();
              this.cancel();
              this.registry.unregisterFileTransfer(this.fileTransfer);
            }
            else
              this.sendBytes = transferredBytes;
          }
          else
          {
            // Transfers no longer running are dropped on the next check even if the caller never
            // unregistered them.
            this.cancel();
            this.registry.unregisterFileTransfer(this.fileTransfer);
          }
        }
      }
    }
  }
}
