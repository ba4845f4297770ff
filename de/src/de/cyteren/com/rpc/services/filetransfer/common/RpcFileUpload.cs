/*
 * RPC contract for uploading a file in steps. The client starts with file info and a hash method,
 * sends blocks, then completes with a FileEnd or cancels.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
    [RpcValueTranslation]
    public interface RpcFileUpload
    {
        InitializeUploadResult initializeUpload(FileInfo fileInfo, FileTransfer.HashMethod hashMethod);
        /// <summary>
        /// Takes the client transfer id, whereas complete and cancel take the file transfer id.
        /// </summary>
        ContinueUploadResult continueUpload(string clientTransferId, FileBlock fileBlock);
        CompleteUploadResult completeUpload(string fileTransferId, FileEnd fileEnd);
        void cancelUpload(string fileTransferId);
    }
}
