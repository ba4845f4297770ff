/*
 * Keeps a map of files offered for transfer, keyed by file id, and removes each entry after a
 * number of reads or after a time limit. Registration stores a RegistryEntry, makes sure a daemon
 * timer exists while the map has entries, and schedules a TimeoutTask when a timeout is given.
 * getFile counts reads down, and unregisterFile removes an entry directly. Every map change is
 * followed by createOrDestroyTimeoutTimer, so the timer exists only while entries remain, and an
 * hourly PurgeTask clears cancelled tasks from its queue. Paths that take both locks take
 * registeredFiles first and syncTimeoutTimer second.
 */
using System;
using de.cyteren.com.rpc.common.events;
using de.cyteren.com.rpc.services.filetransfer.common;
using java.io;
using java.lang;
using java.util;
using org.apache.commons.lang3;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
    public class RpcFileRegistry : java.lang.Object
    {
        /// <summary>
        /// Shared instance; each registry instance uses its own timeout timer, so one instance
        /// emptying its map destroys only its own timer.
        /// </summary>
        public static readonly RpcFileRegistry DEFAULT_REGISTY = new RpcFileRegistry();
        /// <summary>
        /// Created by createTimeoutTimer and set back to null by destroyTimeoutTimer, so it is null
        /// whenever the map is empty. The tasks and createNewTimoutTask read it.
        /// </summary>
        Timer timeoutTimer = null;
        /// <summary>
        /// Static, so this lock is shared by all registry instances, even though each instance has
        /// its own timer.
        /// </summary>
        static readonly object syncTimeoutTimer = new object();
        readonly Map registeredFiles = new HashMap();
        /// <summary>
        /// Carries FileTimeoutListener events; TimeoutTask calls fileRemvedByTimeout on this
        /// support's distributor.
        /// </summary>
        readonly EventsProviderSupport eventsSupport = new EventsProviderSupport(ikvm.runtime.Util.getClassFromTypeHandle(typeof(FileTimeoutListener).TypeHandle));
        public virtual void addFileTimeoutListener(RpcFileRegistry.FileTimeoutListener listener)
        {
            eventsSupport.subscribeEvents(listener);
        }
        public virtual void removeFileTimeoutListener(RpcFileRegistry.FileTimeoutListener listener)
        {
            eventsSupport.unsubscribeEvents(listener);
        }
        /// <summary>
        /// The timer must exist before the timeout task is scheduled, because createNewTimoutTask
        /// skips scheduling when no timer exists. Registering an id already in the map replaces its
        /// entry. A null timeout means no time limit, and a null count means no read limit.
        /// </summary>
        public virtual void registerRpcFile(RpcFile rpcFile, Long timeout, Integer count)
        {
            Validate.notNull(rpcFile, "rpcFile=null", new object[0]);
            OutgoingFile.validateFile(rpcFile.getFile());
            lock (registeredFiles)
            {
                registeredFiles.put(rpcFile.getId(), new RegistryEntry(rpcFile, count));
                createOrDestroyTimeoutTimer();
                createNewTimoutTask(rpcFile.getId(), timeout);
            }
        }
        public virtual RpcFile unregisterFile(string fileId)
        {
            lock (registeredFiles)
            {
                // A timeout task already scheduled for this id stays in the timer. When it fires,
                // it finds no entry and sends no event.
                RegistryEntry re = removeRegisteredFileAndCreateOrDestroyTimer(fileId);
                if (re == null)
                {
                    return null;
                }
                RpcFile rpcFile = re.getRpcFile();
                return rpcFile;
            }
        }
        private RpcFileRegistry.RegistryEntry removeRegisteredFileAndCreateOrDestroyTimer(string fileId)
        {
            RegistryEntry re = (RegistryEntry) registeredFiles.remove(fileId);
            createOrDestroyTimeoutTimer();
            return re;
        }
        private void destroyTimeoutTimer()
        {
            lock (syncTimeoutTimer)
            {
                if (timeoutTimer != null)
                {
                    // Cancelling the timer discards every task still scheduled on it, so any
                    // pending timeout is dropped together with the timer.
                    timeoutTimer.cancel();
                    timeoutTimer.purge();
                    timeoutTimer = null;
                }
            }
        }
        private void createTimeoutTimer()
        {
            lock (syncTimeoutTimer)
            {
                if (timeoutTimer == null)
                {
                    timeoutTimer = new Timer("XML-RPC File transfer timeout", true);
                    // Purges cancelled tasks from the timer queue every 3600000 ms, which is one
                    // hour. The first run is one hour after the timer is created.
                    timeoutTimer.schedule(new PurgeTask(this), 3600000L, 3600000L);
                }
            }
        }
        public virtual RpcFile registerFile(string fileId, File file, string fileName, string description, string mimeType, Long timeout, Integer count)
        {
            FileInfo fileInfo = new FileInfo(file, description, fileName, mimeType);
            RpcFile rpcFile = new RpcFile(fileId, file, fileInfo);
            registerRpcFile(rpcFile, timeout, count);
            return rpcFile;
        }
        private void createOrDestroyTimeoutTimer()
        {
            if (registeredFiles.isEmpty())
            {
                destroyTimeoutTimer();
            }
            else
            {
                createTimeoutTimer();
            }
        }
        private void createNewTimoutTask(string id, Long timeout)
        {
            // The timeout is a delay in milliseconds from now; for example, 60000 removes the file
            // one minute after registration.
            if (timeout != null)
            {
                TimeoutTask timeoutTask = new TimeoutTask(this, id);
                if (timeoutTimer != null)
                {
                    timeoutTimer.schedule(timeoutTask, timeout.longValue());
                }
            }
        }
        public virtual RpcFile registerFileWithTimeout(string fileId, File file, Long timeout)
        {
            return registerFile(fileId, file, null, null, null, timeout, null);
        }
        public virtual RpcFile registerFileWithCount(string fileId, File file, Integer count)
        {
            return registerFile(fileId, file, null, null, null, null, count);
        }
        public virtual RpcFile registerFile(string fileId, File file, Long timeout, Integer count)
        {
            return registerFile(fileId, file, null, null, null, timeout, count);
        }
        public virtual RpcFile getFile(string fileId)
        {
            lock (registeredFiles)
            {
                RegistryEntry re = (RegistryEntry) registeredFiles.get(fileId);
                if (re == null)
                {
                    return null;
                }
                // Each read counts the entry down. The read that reaches zero removes the entry
                // but still returns the file. With count 2, the first getFile leaves 1; the second
                // leaves 0, removes the entry and returns the file; a third returns null.
                if (re.isToBeRemoved())
                {
                    removeRegisteredFileAndCreateOrDestroyTimer(fileId);
                }
                RpcFile rpcFile = re.getRpcFile();
                return rpcFile;
            }
        }

        /// <summary>
        /// Scheduled by createTimeoutTimer at a fixed one-hour period. It holds syncTimeoutTimer so
        /// the purge cannot overlap with the timer being destroyed.
        /// </summary>
        internal class PurgeTask : TimerTask
        {
            private readonly RpcFileRegistry fileRegistry;
            internal PurgeTask(RpcFileRegistry fileRegistry)
            {
                this.fileRegistry = fileRegistry;
            }
            public override void run()
            {
                lock (syncTimeoutTimer)
                {
                    if (fileRegistry.timeoutTimer != null)
                    {
                        fileRegistry.timeoutTimer.purge();
                    }
                }
            }
        }

        internal class RegistryEntry : java.lang.Object
        {
            private Integer count = null;
            private readonly RpcFile rpcFile;
            public RegistryEntry(RpcFile rpcFile, Integer count)
            {
                this.rpcFile = rpcFile;
                this.count = count;
            }
            public virtual RpcFile getRpcFile()
            {
                return rpcFile;
            }
            public virtual Integer getCount()
            {
                return count;
            }
            /// <summary>
            /// Decrements the count on every call and returns true once the count is zero or below.
            /// A null count never expires, and a starting count of 0 or less expires on the first
            /// read.
            /// </summary>
            public virtual bool isToBeRemoved()
            {
                if (count == null)
                {
                    return false;
                }
                Integer temp;
                count = temp = Integer.valueOf(count.intValue() - 1);
                return temp.intValue() <= 0;
            }
        }

        internal class TimeoutTask : TimerTask
        {
            private readonly string fileId;
            private readonly RpcFileRegistry fileRegistry;
            public TimeoutTask(RpcFileRegistry fileRegistry, string fileId)
            {
                this.fileRegistry = fileRegistry;
                this.fileId = fileId;
            }
            public override void run()
            {
                lock (fileRegistry.registeredFiles)
                {
                    // Listeners get the file and the read count left when it expired. Nothing is
                    // sent if reads or unregisterFile already removed the entry.
                    RegistryEntry re = fileRegistry.removeRegisteredFileAndCreateOrDestroyTimer(fileId);
                    if (re != null)
                    {
                        ((FileTimeoutListener) fileRegistry.eventsSupport.getEventsDistributor()).fileRemvedByTimeout(re.getRpcFile(), re.getCount());
                    }
                }
                this.cancel();
            }
        }

        /// <summary>
        /// Implemented by the subscribers added through addFileTimeoutListener.
        /// </summary>
        public interface FileTimeoutListener
        {
            void fileRemvedByTimeout(RpcFile rf, Integer i);
        }
    }
}
