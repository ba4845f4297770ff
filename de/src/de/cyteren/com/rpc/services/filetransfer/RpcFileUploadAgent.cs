/*
 * Runs a client-side file upload over an RPC proxy. uploadFile describes the local file in a
 * FileInfo and asks the proxy to initialize a transfer. It then sends blocks taken from an
 * OutgoingFileTransfer with continueUpload until all bytes are sent or the state leaves RUNNING,
 * and finishes with completeUpload. The shorter uploadFile overloads fill a missing filename, MIME
 * type or hash method with null and end in the five-argument version. The OutgoingFileTransfer is
 * given the file, supplies each block and the end to send, and reports through the events
 * distributor that listeners subscribed here share.
 */
using System;
using IKVM.Runtime;


#pragma warning disable 1591

namespace de.cyteren.com.rpc.services.filetransfer
{
	public class RpcFileUploadAgent : global::java.lang.Object, global::de.cyteren.com.rpc.services.RpcAgent
	{
		private static global::org.apache.logging.log4j.Logger log;

		/// <summary>
		/// Every upload call goes through this field; it is null until setProxy assigns it and
		/// cannot be replaced after that.
		/// </summary>
		private global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload fileUploadProxy;

		private global::de.cyteren.com.rpc.common.events.EventsProviderSupport eventsSupport;

		/// <summary>
		/// A second call throws even with the same proxy, while passing null leaves the field
		/// unset, so a later call still succeeds.
		/// </summary>
		public virtual void setProxy(global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload proxy)
		{
			if (this.fileUploadProxy != null)
			{
				string text = "The proxy for this FiletransferAgent has allready been set.";
				throw new global::java.lang.IllegalStateException(text);
			}
			this.fileUploadProxy = proxy;
		}

		public virtual global::de.cyteren.com.rpc.services.filetransfer.RpcFile uploadFile(string description, string filename, global::java.io.File file)
		{
			// Passes null for the MIME type, which then goes into the FileInfo.
			return this.uploadFile(description, filename, null, file);
		}

		public virtual global::de.cyteren.com.rpc.services.filetransfer.RpcFile uploadFile(string description, string filename, string mimeType, global::java.io.File file)
		{
			// Passes null for the hash method, which both initializeUpload and the
			// OutgoingFileTransfer receive.
			return this.uploadFile(description, filename, mimeType, null, file);
		}

		public virtual global::de.cyteren.com.rpc.services.filetransfer.RpcFile uploadFile(string description, string filename, string mimeType, global::de.cyteren.com.rpc.services.filetransfer.FileTransfer.HashMethod hashMethod, global::java.io.File file)
		{
			// The file metadata is gathered before any RPC call and goes to the server with the
			// initialize request.
			global::de.cyteren.com.rpc.services.filetransfer.FileInfo fileInfo = new global::de.cyteren.com.rpc.services.filetransfer.FileInfo(file, description, filename, mimeType);
			try
			{
				global::de.cyteren.com.rpc.services.filetransfer.common.InitializeUploadResult initializeUploadResult = this.fileUploadProxy.initializeUpload(fileInfo, hashMethod);
				string fileTransferId = initializeUploadResult.getFileTransferId();
				// Without a transfer id no transfer object can be built, so the rejection is
				// built directly, sent to listeners, then thrown.
				if (global::org.apache.commons.lang3.StringUtils.isEmpty(global::java.lang.CharSequence.Cast(fileTransferId)))
				{
					global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException rejection = new global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException(FileTransferFailedEvent.Codes.DENIED_BY_SERVER, null, "The file transfer request was not accepted by the server.");
					((global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener)this.eventsSupport.getEventsDistributor()).fileTransferFailed(rejection);
					throw rejection;
				}
				// Unlike a download, the RpcFile here is keyed by the transfer id that the server
				// returned.
				global::de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile = new global::de.cyteren.com.rpc.services.filetransfer.RpcFile(fileTransferId, file, fileInfo);
				global::de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer outgoingFileTransfer = new global::de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer(fileTransferId, rpcFile, hashMethod, (global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener)this.eventsSupport.getEventsDistributor(), false);
				// A REJECTED state with a non-empty id is reported through the transfer object, so
				// listeners get DENIED_BY_SERVER the same way as for other transfer failures.
				if (FileTransfer.State.REJECTED == initializeUploadResult.getFileTransferState() || global::org.apache.commons.lang3.StringUtils.isEmpty(global::java.lang.CharSequence.Cast(fileTransferId)))
				{
					outgoingFileTransfer.failAndThrow(FileTransferFailedEvent.Codes.DENIED_BY_SERVER, "The file transfer request was not accepted by the server.");
				}
				// A start state other than RUNNING is handed to the transfer object, which then
				// decides whether the send loop runs.
				if (FileTransfer.State.RUNNING != initializeUploadResult.getFileTransferState())
				{
					outgoingFileTransfer.setIncomingServerState(initializeUploadResult.getFileTransferState());
				}
				try
				{
					// The transfer is prepared with the local file before the first block is
					// requested.
					outgoingFileTransfer.initializeTransfer(file);
					while (!outgoingFileTransfer.allBytesTransferred() && FileTransfer.State.RUNNING == outgoingFileTransfer.getState())
					{
						// Each round takes the next block, sends it, applies the server's reported
						// state and only then signals progress, so a state change from the server
						// ends the loop after that block.
						global::de.cyteren.com.rpc.services.filetransfer.common.FileBlock blockToSend = outgoingFileTransfer.getBlockToSend();
						global::de.cyteren.com.rpc.services.filetransfer.common.ContinueUploadResult continueUploadResult = this.fileUploadProxy.continueUpload(fileTransferId, blockToSend);
						outgoingFileTransfer.setIncomingServerState(continueUploadResult.getFileTransferState());
						outgoingFileTransfer.signalProgress();
					}
					// Completion runs only when every byte has been sent and the state is still
					// RUNNING; otherwise the file object is returned without sending the end.
					if (outgoingFileTransfer.allBytesTransferred() && FileTransfer.State.RUNNING == outgoingFileTransfer.getState())
					{
						global::de.cyteren.com.rpc.services.filetransfer.common.FileEnd endToSend = outgoingFileTransfer.getEndToSend();
						global::de.cyteren.com.rpc.services.filetransfer.common.CompleteUploadResult completeUploadResult = this.fileUploadProxy.completeUpload(fileTransferId, endToSend);
						outgoingFileTransfer.setIncomingServerState(completeUploadResult.getFileTransferState());
						outgoingFileTransfer.completeTransfer();
					}
					return rpcFile;
				}
				catch (global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException e)
				{
					// A client abort also cancels the transfer on the server; other failure codes
					// are rethrown without a cancel call.
					if (e.getCode() == FileTransferFailedEvent.Codes.ABORTED_BY_CLIENT)
					{
						this.cancelUploadSilently(outgoingFileTransfer);
					}
					throw;
				}
				catch (global::de.cyteren.com.rpc.RpcRuntimeException e)
				{
					// The server is told to cancel first, then the transfer object reports code
					// RPC_EXCEPTION with the RPC exception as cause; null is returned only if that
					// call returns.
					this.cancelUploadSilently(outgoingFileTransfer);
					outgoingFileTransfer.failAndThrow(FileTransferFailedEvent.Codes.RPC_EXCEPTION, "An exception occurred during an XML-RPC call.", e);
					return null;
				}
			}
			catch (global::de.cyteren.com.rpc.RpcRuntimeException e)
			{
				// RPC errors raised outside the inner try, such as from initializeUpload, get no
				// cancel call; the failure is built here, sent to listeners, then thrown.
				global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException failure = new global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException(FileTransferFailedEvent.Codes.RPC_EXCEPTION, null, "An exception occurred during an XML-RPC call.", e);
				((global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener)this.eventsSupport.getEventsDistributor()).fileTransferFailed(failure);
				throw failure;
			}
		}

		/// <summary>
		/// A failed cancel call is logged at info level and swallowed, so it does not replace the
		/// failure being handled; throwables that do not map to java.lang.Exception are rethrown.
		/// </summary>
		private void cancelUploadSilently(global::de.cyteren.com.rpc.services.filetransfer.common.OutgoingFileTransfer transfer)
		{
			try
			{
				this.fileUploadProxy.cancelUpload(transfer.getId());
			}
			catch (global::System.Exception ex)
			{
				global::java.lang.Exception e = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				RpcFileUploadAgent.log.info("Exception while cancelling file upload.", e);
			}
		}

		public RpcFileUploadAgent()
		{
			this.eventsSupport = new global::de.cyteren.com.rpc.common.events.EventsProviderSupport(global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener).TypeHandle));
		}

		public RpcFileUploadAgent(global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload proxy)
		{
			this.eventsSupport = new global::de.cyteren.com.rpc.common.events.EventsProviderSupport(global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener).TypeHandle));
			// This constructor goes through setProxy, so a later setProxy call on the same
			// instance throws.
			this.setProxy(proxy);
		}

		public virtual global::de.cyteren.com.rpc.services.filetransfer.RpcFile uploadFile(string description, global::java.io.File file)
		{
			return this.uploadFile(description, null, file);
		}

		/// <summary>
		/// Returns the RpcFileUpload interface, the type that setProxy(object) casts its argument
		/// to.
		/// </summary>
		public virtual global::java.lang.Class getProxyType()
		{
			return global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload).TypeHandle);
		}

		public virtual void addEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			this.eventsSupport.subscribeEvents(listener);
		}

		public virtual void removeEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			this.eventsSupport.unsubscribeEvents(listener);
		}

		public virtual void setProxy(object proxy)
		{
			this.setProxy((global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileUpload)proxy);
		}

		static RpcFileUploadAgent()
		{
			RpcFileUploadAgent.log = global::org.apache.logging.log4j.LogManager.getLogger(global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadAgent).TypeHandle));
		}
	}
}
