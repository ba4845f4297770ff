/*
 * Adapts the older string- and boolean-based transfer calls to RpcFileUpload and translates the
 * results. initializeTransfer returns the new transfer id, or an empty string on failure.
 * sendBlock and finishTransfer return true only when the transfer reaches the expected state.
 */
using System;
using de.cyteren.com.rpc.services.filetransfer.common;
using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
    public class RpcFiletransferLegacyAdapter : java.lang.Object, RpcFiletransferLegacy
    {
        static Logger log = LogManager.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(RpcFiletransferLegacyAdapter).TypeHandle));
        RpcFileUpload fileUpload;
        public RpcFiletransferLegacyAdapter(RpcFileUpload fileUpload)
        {
            this.fileUpload = fileUpload;
        }
        public virtual string initializeTransfer(string description, string fileName, string mimeType, string fileSize, string digestName)
        {
            // Parsed before the try block, so a malformed size propagates to the caller instead of
            // producing an empty string.
            long size = java.lang.Long.parseLong(fileSize);
            try
            {
                FileTransfer.HashMethod digest = FileTransfer.HashMethod.valueOf(digestName);
                InitializeUploadResult result = fileUpload.initializeUpload(new FileInfo(description, fileName, mimeType, size), digest);
                if (FileTransfer.State.RUNNING == result.getFileTransferState())
                {
                    return result.getFileTransferId();
                }
                return "";
            }
            catch (java.lang.IllegalArgumentException e)
            {
                log.info("Could not initialize file upload.", e);
                return "";
            }
        }
        public virtual bool sendBlock(string fileId, int blockNumber, byte[] block, byte[] blockDigest)
        {
            // True only while the transfer is still RUNNING after this block; unknown ids and
            // failed transfers give false.
            return FileTransfer.State.RUNNING == fileUpload.continueUpload(fileId, new FileBlock(block, blockDigest)).getFileTransferState();
        }
        public virtual bool finishTransfer(string fileId, byte[] fileDigest)
        {
            // Only COMPLETED counts as success; unknown ids come back as FAILED and so give false.
            return FileTransfer.State.COMPLETED == fileUpload.completeUpload(fileId, new FileEnd(fileDigest)).getFileTransferState();
        }
    }
}
