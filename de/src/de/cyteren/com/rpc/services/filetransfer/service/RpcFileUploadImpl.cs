/*
 * Serves the server side of file uploads. initializeUpload creates an IncomingFileTransfer and
 * registers it under its id with the configured timeout. continueUpload and completeUpload look
 * the transfer up by that id and feed it blocks and the final FileEnd, and cancelUpload aborts it.
 * After each step, a transfer whose state is no longer RUNNING is removed from the registry, so
 * later calls with its id find nothing. Transfer failures are logged rather than thrown, and
 * callers learn the outcome only from the returned state. Every transfer sends its events to the
 * listeners added through addEventListener.
 */
using System;
using de.cyteren.com.rpc.common.events;
using de.cyteren.com.rpc.services.filetransfer.common;
using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
    public class RpcFileUploadImpl : java.lang.Object, RpcFileUpload
    {
        static Logger log = LogManager.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(RpcFileUploadImpl).TypeHandle));
        readonly EventsProviderSupport eventsSupport;
        readonly FileTransferRegistry fileTransferRegistry;
        /// <summary>
        /// Passed to FileTransferRegistry with each new transfer.
        /// </summary>
        readonly long timeout;
        public RpcFileUploadImpl(long timeout)
        {
            eventsSupport = new EventsProviderSupport(ikvm.runtime.Util.getClassFromTypeHandle(typeof(FileTransferEventListener).TypeHandle));
            fileTransferRegistry = new FileTransferRegistry();
            this.timeout = timeout;
        }
        public virtual void addEventListener(FileTransferEventListener listener)
        {
            eventsSupport.subscribeEvents(listener);
        }
        public virtual void removeEventListener(FileTransferEventListener listener)
        {
            eventsSupport.unsubscribeEvents(listener);
        }
        /// <summary>
        /// Any state other than RUNNING, whether completed, failed or cancelled, ends the
        /// transfer's registration.
        /// </summary>
        private void updateRegistry(IncomingFileTransfer fileTransfer)
        {
            if (fileTransfer.getState() != FileTransfer.State.RUNNING)
            {
                fileTransferRegistry.unregisterFileTransfer(fileTransfer);
            }
        }
        public virtual InitializeUploadResult initializeUpload(FileInfo fileInfo, FileTransfer.HashMethod hashMethod)
        {
            RpcFile rpcFile = new RpcFile(fileInfo);
            IncomingFileTransfer fileTransfer = new IncomingFileTransfer(rpcFile.getId(), rpcFile, hashMethod, (FileTransferEventListener) eventsSupport.getEventsDistributor(), true);
            try
            {
                fileTransfer.initializeTransfer();
                // If initializeTransfer throws, this line is skipped and the transfer is never
                // registered. Its id and state are still returned to the client.
                fileTransferRegistry.registerFileTransfer(fileTransfer, timeout);
            }
            catch (FileTransferFailedException e)
            {
                log.info("File upload failed.", e);
            }
            return new InitializeUploadResult(fileTransfer.getId(), fileTransfer.getState());
        }
        public virtual ContinueUploadResult continueUpload(string fileTransferId, FileBlock fileBlock)
        {
            IncomingFileTransfer fileTransfer = (IncomingFileTransfer) fileTransferRegistry.getFileTransfer(fileTransferId);
            if (fileTransfer == null)
            {
                // Unknown ids, including those of transfers already removed, get FAILED without
                // touching any transfer.
                return new ContinueUploadResult(FileTransfer.State.FAILED);
            }
            try
            {
                fileTransfer.receiveBlock(fileBlock);
            }
            catch (FileTransferFailedException e)
            {
                log.info("File upload failed.", e);
            }
            updateRegistry(fileTransfer);
            return new ContinueUploadResult(fileTransfer.getState());
        }
        public virtual CompleteUploadResult completeUpload(string fileTransferId, FileEnd fileEnd)
        {
            IncomingFileTransfer fileTransfer = (IncomingFileTransfer) fileTransferRegistry.getFileTransfer(fileTransferId);
            if (fileTransfer == null)
            {
                return new CompleteUploadResult(FileTransfer.State.FAILED);
            }
            try
            {
                fileTransfer.completeTransfer(fileEnd);
            }
            catch (FileTransferFailedException e)
            {
                log.info("File upload failed.", e);
            }
            updateRegistry(fileTransfer);
            return new CompleteUploadResult(fileTransfer.getState());
        }
        public virtual void cancelUpload(string fileTransferId)
        {
            IncomingFileTransfer fileTransfer = (IncomingFileTransfer) fileTransferRegistry.getFileTransfer(fileTransferId);
            // Unknown ids are ignored silently.
            if (fileTransfer != null)
            {
                fileTransfer.cancelFromClientAndSendEvent();
                updateRegistry(fileTransfer);
            }
        }
    }
}
