/*
 * Implements FileTransferEventListener with empty bodies, so a subclass overrides only the
 * callbacks it needs and every other event is silently ignored.
 */
using System;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services.filetransfer
{

	public class FileTransferEventListenerHelper : global::java.lang.Object, FileTransferEventListener
	{
		[LineNumberTable(14)]
		public FileTransferEventListenerHelper()
		{
		}

		public virtual void fileTransferProgress(FileTransfer file)
		{
		}

		public virtual void fileTransferCompleted(FileTransfer file)
		{
		}

		public virtual void fileTransferInitialized(FileTransfer file)
		{
		}

		public virtual void fileTransferFailed(FileTransferFailedEvent @event)
		{
		}
	}
}
