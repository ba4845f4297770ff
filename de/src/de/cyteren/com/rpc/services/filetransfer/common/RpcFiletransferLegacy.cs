/*
 * Deprecated block-based transfer contract. The client initializes with a filename, a transfer
 * uuid and hash data, sends numbered blocks that each carry an MD5 value, then finishes with an
 * overall MD5 checksum.
 */
using de.cyteren.com.rpc.annotation;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
    [System.Obsolete]
    [Deprecated]
    public interface RpcFiletransferLegacy
    {
        [Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
        string initializeTransfer(string originalFilename, string fileTransferUuid, string hashMethod, string hashValue, string md5CheckSum);
        /// <summary>
        /// Returns a boolean for each block, and like the other calls may throw RpcException.
        /// </summary>
        [Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
        bool sendBlock(string fileTransferUuid, int blockNumber, byte[] dataBlock, byte[] hashMd5Value);
        [Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
        bool finishTransfer(string fileTransferUuid, byte[] transferMd5CheckSum);
    }
}
