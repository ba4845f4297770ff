/*
 * Callback for a file transfer's lifecycle: initialized, progress, completed or failed. A failure
 * delivers its own event object instead of the FileTransfer.
 */
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace de.cyteren.com.rpc.services.filetransfer
{
    public interface FileTransferEventListener
    {
        void fileTransferInitialized(FileTransfer fileTransfer);
        void fileTransferFailed(FileTransferFailedEvent failedEvent);
        void fileTransferProgress(FileTransfer fileTransfer);
        void fileTransferCompleted(FileTransfer fileTransfer);
    }
}
