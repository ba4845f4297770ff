/*
 * Runs a client-side file download over an RPC proxy. downloadFile asks the proxy to initialize a
 * transfer, then pulls blocks with continueDownload until the IncomingFileTransfer holds all bytes
 * or leaves the RUNNING state, and finishes with completeDownload. The IncomingFileTransfer tracks
 * the state, takes each block and the file end, and reports through the events distributor that
 * listeners subscribed here share. The proxy is set once, by the constructor or setProxy, and must
 * be present before any download. RPC errors end as a FileTransferFailedException with code
 * RPC_EXCEPTION, and the server is told to cancel wherever a transfer object exists.
 */
using System;
using IKVM.Runtime;


#pragma warning disable 1591

namespace de.cyteren.com.rpc.services.filetransfer
{
	public class RpcFileDownloadAgent : global::java.lang.Object, global::de.cyteren.com.rpc.services.RpcAgent
	{
		private static global::org.apache.logging.log4j.Logger log;

		/// <summary>
		/// Every remote call goes through this field; it is null until setProxy assigns it and
		/// cannot be replaced after that.
		/// </summary>
		private global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload fileDownloadProxy;

		/// <summary>
		/// Holds the subscribed listeners; its distributor is handed to each transfer object and is
		/// also called directly for failures that come before one exists.
		/// </summary>
		private global::de.cyteren.com.rpc.common.events.EventsProviderSupport eventsSupport;

		public virtual void addEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			this.eventsSupport.subscribeEvents(listener);
		}

		public virtual void removeEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			this.eventsSupport.unsubscribeEvents(listener);
		}

		public virtual global::de.cyteren.com.rpc.services.filetransfer.RpcFile downloadFile(string fileId)
		{
			// The null hash method is passed on to both initializeDownload and the
			// IncomingFileTransfer.
			return this.downloadFile(fileId, null);
		}

		public virtual void setProxy(global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload proxy)
		{
			// Only one assignment is allowed: a second call throws even with the same proxy, while
			// passing null leaves the field unset, so a later call still succeeds.
			if (this.fileDownloadProxy != null)
			{
				string text = "The proxy for this RpcFileDownloadAgent has allready been set.";
				throw new global::java.lang.IllegalStateException(text);
			}
			this.fileDownloadProxy = proxy;
		}

		public virtual global::de.cyteren.com.rpc.services.filetransfer.RpcFile downloadFile(string fileId, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod hashMethod)
		{
			// A null or empty id fails here, before any RPC call is made.
			global::org.apache.commons.lang3.Validate.notEmpty(global::java.lang.CharSequence.Cast(fileId), "fileId=empty", new object[0]);
			try
			{
				global::de.cyteren.com.rpc.services.filetransfer.common.InitializeDownloadResult initializeDownloadResult = this.fileDownloadProxy.initializeDownload(fileId, hashMethod);
				string fileTransferId = initializeDownloadResult.getFileTransferId();
				global::de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile = new global::de.cyteren.com.rpc.services.filetransfer.RpcFile(fileId, initializeDownloadResult.getFileInfo());
				// The transfer object is built before the state checks so that a rejection can
				// already be reported through it to listeners.
				global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer incomingFileTransfer = new global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer(fileTransferId, rpcFile, hashMethod, (global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener)this.eventsSupport.getEventsDistributor(), false);
				if (FileTransfer.State.REJECTED == initializeDownloadResult.getFileTransferState())
				{
					incomingFileTransfer.failAndThrow(FileTransferFailedEvent.Codes.DENIED_BY_SERVER, "The file transfer request was not accepted by the server.");
				}
				// A start state other than RUNNING is handed to the transfer object, which then
				// decides whether the receive loop below runs at all.
				if (FileTransfer.State.RUNNING != initializeDownloadResult.getFileTransferState())
				{
					incomingFileTransfer.setIncomingServerState(initializeDownloadResult.getFileTransferState());
				}
				try
				{
					incomingFileTransfer.initializeTransfer();
					// Each round applies the server's state before taking the block, so a state
					// change from the server ends the loop once that block is received.
					while (!incomingFileTransfer.allBytesTransferred() && FileTransfer.State.RUNNING == incomingFileTransfer.getState())
					{
						global::de.cyteren.com.rpc.services.filetransfer.common.ContinueDownloadResult continueDownloadResult = this.fileDownloadProxy.continueDownload(fileTransferId);
						incomingFileTransfer.setIncomingServerState(continueDownloadResult.getFileTransferState());
						incomingFileTransfer.receiveBlock(continueDownloadResult.getFileBlock());
					}
					// Completion runs only when every byte has arrived and the state is still
					// RUNNING; otherwise the file object is returned without the end step.
					if (incomingFileTransfer.allBytesTransferred() && FileTransfer.State.RUNNING == incomingFileTransfer.getState())
					{
						global::de.cyteren.com.rpc.services.filetransfer.common.CompleteDownloadResult completeDownloadResult = this.fileDownloadProxy.completeDownload(fileTransferId);
						incomingFileTransfer.setIncomingServerState(completeDownloadResult.getFileTransferState());
						incomingFileTransfer.completeTransfer(completeDownloadResult.getFileEnd());
					}
					return rpcFile;
				}
				catch (global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException e)
				{
					// A client abort also cancels the transfer on the server; other failure codes
					// are rethrown without a cancel call.
					if (e.getCode() == FileTransferFailedEvent.Codes.ABORTED_BY_CLIENT)
					{
						this.cancelDownloadSilently(incomingFileTransfer);
					}
					throw;
				}
				catch (global::de.cyteren.com.rpc.RpcRuntimeException e)
				{
					// The server is told to cancel first, then the transfer object reports code
					// RPC_EXCEPTION with the RPC exception as cause; null is returned only if that
					// call returns.
					this.cancelDownloadSilently(incomingFileTransfer);
					incomingFileTransfer.failAndThrow(FileTransferFailedEvent.Codes.RPC_EXCEPTION, "An exception occurred during an XML-RPC call.", e);
					return null;
				}
			}
			catch (global::de.cyteren.com.rpc.RpcRuntimeException e)
			{
				// An error in initializeDownload itself has no transfer object, so the code 5 failure
				// is built directly, sent to listeners, then thrown.
				global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException failure = new global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException(FileTransferFailedEvent.Codes.RPC_EXCEPTION, null, "An exception occurred during an XML-RPC call.", e);
				((global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener)this.eventsSupport.getEventsDistributor()).fileTransferFailed(failure);
				throw failure;
			}
		}

		/// <summary>
		/// A failed cancel call is logged at info level and swallowed, so it never replaces the
		/// failure that led here.
		/// </summary>
		private void cancelDownloadSilently(global::de.cyteren.com.rpc.services.filetransfer.common.IncomingFileTransfer transfer)
		{
			try
			{
				this.fileDownloadProxy.cancelDownload(transfer.getId());
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception e = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				// A throwable that does not map to java.lang.Exception is rethrown unchanged
				// instead of being logged.
				if (e == null)
				{
					throw;
				}
				RpcFileDownloadAgent.log.info("Exception while cancelling file download.", e);
			}
		}

		public RpcFileDownloadAgent()
		{
			this.eventsSupport = new global::de.cyteren.com.rpc.common.events.EventsProviderSupport(global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener).TypeHandle));
		}

		public RpcFileDownloadAgent(global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload proxy)
		{
			this.eventsSupport = new global::de.cyteren.com.rpc.common.events.EventsProviderSupport(global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener).TypeHandle));
			// This constructor goes through setProxy, so calling setProxy again on an instance
			// built this way throws.
			this.setProxy(proxy);
		}

		/// <summary>
		/// Returns the RpcFileDownload interface, the type that setProxy(object) casts its argument
		/// to.
		/// </summary>
		public virtual global::java.lang.Class getProxyType()
		{
			return global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload).TypeHandle);
		}

		public virtual void setProxy(object proxy)
		{
			this.setProxy((global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload)proxy);
		}

		static RpcFileDownloadAgent()
		{
			RpcFileDownloadAgent.log = global::org.apache.logging.log4j.LogManager.getLogger(global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.services.filetransfer.RpcFileDownloadAgent).TypeHandle));
		}
	}
}
