/*
 * Carries the answer to a download request: the transfer id, the transfer state and the file's
 * details, in fields marked for RPC value mapping. The empty constructor leaves all three fields
 * null.
 */
using de.cyteren.com.rpc.annotation;

using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.commons.lang3;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	[RpcValueObject]
	public class InitializeDownloadResult : java.lang.Object
	{
		[RpcValue]
		private FileTransfer.State fileTransferState;

		[RpcValue]
		private FileInfo fileInfo;

		[RpcValue]
		private string fileTransferId;

		[LineNumberTable(new byte[]
		{
			159, 177, 136
		})]
		public InitializeDownloadResult()
		{
		}

		[LineNumberTable(new byte[]
		{
			159, 181, 104, 108,
			103, 103
		})]
		public InitializeDownloadResult(string fileTransferId, FileTransfer.State fileTransferState, FileInfo fileInfo)
		{
			// trimToEmpty stores a null id as "" and strips surrounding whitespace, so this
			// constructor never leaves the id null.
			this.fileTransferId = StringUtils.trimToEmpty(fileTransferId);
			this.fileTransferState = fileTransferState;
			this.fileInfo = fileInfo;
		}

		public virtual FileTransfer.State getFileTransferState() => fileTransferState;

		public virtual FileInfo getFileInfo() => fileInfo;

		public virtual string getFileTransferId() => fileTransferId;
	}
}
