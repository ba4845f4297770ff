/*
 * Runs asynchronous RPC calls on one single-threaded pool per transport token, so the calls for a
 * token run in the order they were submitted. execute locks an object tied to the token's
 * identifier, gets or creates that token's pool, and hands the task to it. When a pool's bounded
 * queue is full, the pool is replaced by one with 100 more slots and its unstarted tasks are
 * carried over. Past 1000 slots, the queued tasks are dropped and an RpcException is raised. An
 * enlarged pool is swapped back to 100 slots on a later call that finds its queue empty.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using de.cyteren.com.rpc.common;

namespace de.cyteren.com.rpc.client
{
    public class AsynchronousExecutor : java.lang.Object
    {

        private org.apache.logging.log4j.Logger log;

        /// <summary>
        /// Lock objects keyed by the token's identifier string, created on first use; this class
        /// never removes them.
        /// </summary>
        private java.util.concurrent.ConcurrentHashMap syncObjects;

        /// <summary>
        /// The current pool for each token, keyed by the token object itself rather than by its
        /// identifier string.
        /// </summary>
        private java.util.concurrent.ConcurrentHashMap executors;

        /// <summary>
        /// The queue capacity last registered for each token; 100 is the base size, and any other
        /// value marks an enlarged pool.
        /// </summary>
        private java.util.concurrent.ConcurrentHashMap executorSizes;

        public AsynchronousExecutor()
        {
            log = org.apache.logging.log4j.LogManager.getLogger(java.lang.Object.instancehelper_getClass(this));
            syncObjects = new java.util.concurrent.ConcurrentHashMap();
            executors = new java.util.concurrent.ConcurrentHashMap();
            executorSizes = new java.util.concurrent.ConcurrentHashMap();
        }

        private java.util.concurrent.Executor createExecutor(string TransportToken, int ExecutorSize)
        {
            // A core size of 0 and a maximum of 1 give at most one worker thread, which ends after
            // 30 idle seconds. The queue holds ExecutorSize waiting tasks, and a further task is
            // rejected while the worker is busy and the queue is full.
            return new java.util.concurrent.ThreadPoolExecutor(0, 1, (long)30, java.util.concurrent.TimeUnit.SECONDS, (java.util.concurrent.BlockingQueue)new java.util.concurrent.LinkedBlockingQueue(ExecutorSize), (java.util.concurrent.ThreadFactory)new de.cyteren.com.rpc.common.RpcThreadFactory("AsynchronousExecutor[" + TransportToken + "]"));
        }

        private java.util.concurrent.Executor getExecutor(de.cyteren.com.rpc.common.RpcTransportToken rpcTransportToken)
        {
            // Only execute calls this, and it holds the lock for the token's identifier, so
            // another execute for that identifier cannot interleave between the lookup and the
            // creation below.
            java.util.concurrent.Executor executor = (java.util.concurrent.Executor)executors.get(rpcTransportToken);
            if (executor == null)
            {
                // A newly created pool is registered with the base capacity of 100.
                executorSizes.put(rpcTransportToken, java.lang.Integer.valueOf(100));
                executor = createExecutor(rpcTransportToken.getIdentifierString(), 100);
                executors.put(rpcTransportToken, executor);
            }
            return executor;
        }

        private bool queueMustBeReset(java.util.concurrent.ThreadPoolExecutor executorService, de.cyteren.com.rpc.common.RpcTransportToken RpcTransportToken)
        {
            // True only when nothing is waiting and the registered size is not 100. For example, a
            // pool enlarged to 300 whose backlog has drained returns true.
            return executorService.getQueue().isEmpty() && executorSizes.containsKey(RpcTransportToken) && ((java.lang.Integer)executorSizes.get(RpcTransportToken)).intValue() != 100;
        }

        private java.util.concurrent.ThreadPoolExecutor exchangeExecutor(de.cyteren.com.rpc.common.RpcTransportToken RpcTransportToken, int ExecutorSize, bool clear)
        {
            int flag = clear ? 1 : 0;
            // The new size is recorded before the swap, so the next rejection grows from this
            // value.
            executorSizes.put(RpcTransportToken, java.lang.Integer.valueOf(ExecutorSize));
            java.util.concurrent.ThreadPoolExecutor oldThreadPoolExecutor = (java.util.concurrent.ThreadPoolExecutor)executors.remove(RpcTransportToken);
            // Collects the old pool's unstarted tasks; when clear is set, they are simply
            // discarded.
            java.util.List list = shutdownExecutor(oldThreadPoolExecutor);
            object obj = this.createExecutor(RpcTransportToken.getIdentifierString(), ExecutorSize);
            executors.put(RpcTransportToken, obj);
            java.util.concurrent.ThreadPoolExecutor newThreadPoolExecutor = (java.util.concurrent.ThreadPoolExecutor)obj;
            if (flag == 0)
            {
                java.util.concurrent.ThreadPoolExecutor executor2 = newThreadPoolExecutor;
                // Carried-over tasks are placed straight into the new queue in their drained
                // order, ahead of whatever is submitted next.
                executor2.getQueue().addAll((java.util.Collection)list);
            }
            return newThreadPoolExecutor;
        }

        /// <summary>
        /// Returns tasks that were queued but never started. Draining happens first, then up to 250
        /// ms is given for the running task to finish before it is interrupted and waited for.
        /// </summary>
        private java.util.List shutdownExecutor(java.util.concurrent.ThreadPoolExecutor oldThreadPoolExecutor)
        {
            oldThreadPoolExecutor.shutdown();
            java.util.ArrayList arrayList = new java.util.ArrayList();
            oldThreadPoolExecutor.getQueue().drainTo((java.util.Collection)arrayList);
            try
            {
                if (!oldThreadPoolExecutor.awaitTermination((long)250, java.util.concurrent.TimeUnit.MILLISECONDS))
                {
                    arrayList.addAll((java.util.Collection)oldThreadPoolExecutor.shutdownNow());
                    // The old thread must end before a new executor runs the next call.
                    oldThreadPoolExecutor.awaitTermination(long.MaxValue, java.util.concurrent.TimeUnit.MILLISECONDS);
                }
            }
            catch (java.lang.InterruptedException)
            {
                // If the wait is interrupted, the remaining tasks are pulled out at once without
                // waiting for the running task to finish.
                arrayList.addAll((java.util.Collection)oldThreadPoolExecutor.shutdownNow());
            }
            return arrayList;
        }

        private static object createSyncObject(string identifier)
        {
            // The identifier is ignored; any distinct object can serve as the monitor.
            return new java.lang.Object();
        }

        public virtual void execute(java.lang.Runnable runnable, de.cyteren.com.rpc.common.RpcTransportToken transportToken)
        {
            // computeIfAbsent yields one lock object per identifier string, so concurrent calls
            // with the same identifier run the block below one at a time.
            object obj = syncObjects.computeIfAbsent(transportToken.getIdentifierString(), SyncObjectFactory.getInstance());
            lock (obj)
            {
                java.util.concurrent.ThreadPoolExecutor threadPoolExecutor = (java.util.concurrent.ThreadPoolExecutor)getExecutor(transportToken);
                try
                {
                    if (queueMustBeReset(threadPoolExecutor, transportToken))
                    {
                        // The queue is empty, so the swap carries nothing over and only the
                        // capacity drops back to 100.
                        threadPoolExecutor = exchangeExecutor(transportToken, 100, false);
                        log.info("Client/Network reset to 100 TransportToken: " + transportToken.getIdentifierString() + " QueueSize: " + threadPoolExecutor.getQueue().size());
                    }
                    threadPoolExecutor.execute(runnable);
                    if (log.isDebugEnabled())
                    {
                        log.debug("TransportToken: " + transportToken.getIdentifierString() + " QueueSize: " + threadPoolExecutor.getQueue().size() + " ActiveCount: " + threadPoolExecutor.getActiveCount() + " Registered size: " + executorSizes.get(transportToken));
                    }
                }
                catch (java.util.concurrent.RejectedExecutionException e)
                {
                    // A missing size counts as 100. For example, at size 300 the pool is rebuilt
                    // with 400 slots and the rejected task is submitted again. Sizes climb 100,
                    // 200 and so on up to 1000, and a rejection at 1000 leads to the overflow
                    // error.
                    java.lang.Integer integer = (java.lang.Integer)executorSizes.get(transportToken);
                    if (integer == null)
                    {
                        integer = java.lang.Integer.valueOf(100);
                    }
                    if (integer.intValue() >= 1000)
                    {
                        log.warn("Client/Network maybe to slow TransportToken: " + transportToken.getIdentifierString() + " current elements " + threadPoolExecutor.getQueue().size() + " client will be unregistered");
                        // With clear set, the queued tasks are dropped and the token starts over
                        // on a fresh 100-slot pool before the exception reaches the caller.
                        exchangeExecutor(transportToken, 100, true);
                        string message = "[" + java.lang.Thread.currentThread().getName() + "] Too many asynchronous calls awaiting execution for this RPC client. ( 1000 Tasks )";
                        throw new RpcException(RpcException.Codes.Client.ASYNC_CALL_BUFFER_OVERFLOW, message, e);
                    }
                    // Unstarted tasks move to the larger pool first, then the rejected runnable is
                    // queued behind them.
                    java.util.concurrent.ThreadPoolExecutor tempThreadPoolExecutor = exchangeExecutor(transportToken, integer.intValue() + 100, false);
                    tempThreadPoolExecutor.execute(runnable);
                    log.warn("Client/Network maybe to slow TransportToken: " + transportToken.getIdentifierString() + " new QueueSize: " + integer + " current elements " + tempThreadPoolExecutor.getQueue().size());
                }
            }
        }

        /// <summary>
        /// The Function given to computeIfAbsent: one shared instance, and each call returns a new
        /// lock object from createSyncObject.
        /// </summary>
        private sealed class SyncObjectFactory : java.util.function.Function
        {
            private static SyncObjectFactory instance = new SyncObjectFactory();

            internal SyncObjectFactory()
            {
            }

            internal static java.util.function.Function getInstance()
            {
                return instance;
            }

            public object apply(object identifier)
            {
                return AsynchronousExecutor.createSyncObject((string)identifier);
            }

            /// <summary>
            /// compose and andThen delegate to the Function interface's default behaviour.
            /// </summary>
            public java.util.function.Function compose(java.util.function.Function before)
            {
                return java.util.function.Function.__DefaultMethods.compose(this, before);
            }

            public java.util.function.Function andThen(java.util.function.Function after)
            {
                return java.util.function.Function.__DefaultMethods.andThen(this, after);
            }
        }
    }
}
