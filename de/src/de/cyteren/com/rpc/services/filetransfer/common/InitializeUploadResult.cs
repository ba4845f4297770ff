/*
 * Carries the answer to an upload request, a transfer id and the transfer state, in fields marked
 * for RPC value mapping. Unlike the download result, the id is stored as given, so it may be null
 * or carry surrounding whitespace.
 */
using de.cyteren.com.rpc.annotation;

using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[RpcValueObject]
	public class InitializeUploadResult : java.lang.Object
	{
		[RpcValue]
		private string fileTransferId;

		[RpcValue]
		private FileTransfer.State fileTransferState;

		public virtual string getFileTransferId() => fileTransferId;

		public virtual FileTransfer.State getFileTransferState() => fileTransferState;

		[LineNumberTable(new byte[]
		{
			159, 175, 104, 103,
			103
		})]
		public InitializeUploadResult(string fileTransferId, FileTransfer.State fileTransferState)
		{
			this.fileTransferId = fileTransferId;
			this.fileTransferState = fileTransferState;
		}

		[LineNumberTable(new byte[]
		{
			159, 171, 136
		})]
		public InitializeUploadResult()
		{
		}
	}
}
