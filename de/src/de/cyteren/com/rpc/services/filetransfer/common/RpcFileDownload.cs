/*
 * RPC contract for downloading a file in steps. The client starts with its own transfer id and a
 * hash method, continues by file transfer id, then completes or cancels.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
    [RpcValueTranslation]
    public interface RpcFileDownload
    {
        InitializeDownloadResult initializeDownload(string clientTransferId, FileTransfer.HashMethod hashMethod);
        ContinueDownloadResult continueDownload(string fileTransferId);
        CompleteDownloadResult completeDownload(string fileTransferId);
        void cancelDownload(string fileTransferId);
    }
}
