/*
 * Exposes a file-upload implementation as an RPC object and defines the value objects and
 * per-transfer state used by file transfers. RpcFileUploadService builds one RpcFileUploadImpl and
 * publishes it either directly under RpcFileUpload or through a legacy adapter under
 * RpcFiletransferLegacy; register and unregister hand the resulting RpcObject to a registry. The
 * result classes carry a transfer state and, for downloads, a data block with its digest or a
 * final file digest. FileTransferBase tracks one transfer's byte count, state and recorded
 * failure, reports events to a listener, and turns cancel, timeout and failure states reported by
 * the peer into local state changes.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.services.filetransfer.common;
using de.cyteren.com.rpc.services.filetransfer.service;
using IKVM.Runtime;
using java.lang;
using org.apache.commons.lang3;

namespace de.cyteren.com.rpc.services.filetransfer
{
	public class RpcFileUploadService : object, de.cyteren.com.rpc.services.RpcService
	{
		/// <summary>
		/// Set to 30000 in the static constructor and passed as the timeout by the overloads that
		/// take none.
		/// </summary>
		private static Long DEFAULT_RPC_CALL_TIMEOUT;

		/// <summary>
		/// Built once in the constructor, so register and unregister always pass the same instance
		/// to the registry.
		/// </summary>
		private RpcObject fileUploadRpcObject;

		/// <summary>
		/// Shared by both interface modes, so listeners added here are reached whether the legacy
		/// adapter or the direct interface is published.
		/// </summary>
		private RpcFileUploadImpl fileUpload;

		public RpcFileUploadService(string @namespace, Class requiredAuthType)
			: this(@namespace, requiredAuthType, DEFAULT_RPC_CALL_TIMEOUT.longValue())
		{
		}

		public virtual void addEventListener(FileTransferEventListener listener)
		{
			this.fileUpload.addEventListener(listener);
		}

		public virtual void removeEventListener(FileTransferEventListener listener)
		{
			this.fileUpload.removeEventListener(listener);
		}

		/// <summary>
		/// Every public entry point ends here; only the obsolete factories pass true.
		/// </summary>
		private RpcFileUploadService(string @namespace, Class requiredAuthType, long timeout, bool useLegacyInterface)
		{
			this.fileUpload = new RpcFileUploadImpl(timeout);
			if (useLegacyInterface)
			{
				// In legacy mode the published methods come from RpcFiletransferLegacy, and calls
				// reach fileUpload through the adapter.
				Class legacyInterface = ClassLiteral<RpcFiletransferLegacy>.Value;
				RpcFiletransferLegacyAdapter legacyAdapter = new RpcFiletransferLegacyAdapter(this.fileUpload);
				this.fileUploadRpcObject = RpcObject.createRpcObjectWithInterfaceMethods(legacyInterface, legacyAdapter, @namespace, requiredAuthType);
			}
			else
			{
				this.fileUploadRpcObject = RpcObject.createRpcObjectWithInterfaceMethods(ClassLiteral<RpcFileUpload>.Value, this.fileUpload, @namespace, requiredAuthType);
			}
		}

		public RpcFileUploadService(string @namespace, Class requiredAuthType, long timeout)
			: this(@namespace, requiredAuthType, timeout, false)
		{
		}

		/// <summary>
		/// Builds the same service but publishes the legacy interface.
		/// </summary>
		[Obsolete]
		public static RpcFileUploadService createWithOldRpcInterface(string @namespace, Class requiredAuthType, long timeout)
		{
			return new RpcFileUploadService(@namespace, requiredAuthType, timeout, true);
		}

		[Obsolete]
		public static RpcFileUploadService createWithOldRpcInterface(string @namespace, Class requiredAuthType)
		{
			return new RpcFileUploadService(@namespace, requiredAuthType, DEFAULT_RPC_CALL_TIMEOUT.longValue(), true);
		}

		public virtual void register(RpcObjectRegistry registry)
		{
			registry.registerRpcObject(this.fileUploadRpcObject);
		}

		public virtual void unregister(RpcObjectRegistry registry)
		{
			registry.unregisterRpcObject(this.fileUploadRpcObject);
		}

		static RpcFileUploadService()
		{
			RpcFileUploadService.DEFAULT_RPC_CALL_TIMEOUT = Long.valueOf(30000L);
		}
	}
}

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	/// <summary>
	/// Each result type marks its fields with RpcValue and keeps a parameterless constructor
	/// alongside the filling one.
	/// </summary>
	[RpcValueObject]
	public class CompleteDownloadResult : object
	{
		[RpcValue]
		private FileTransfer.State fileTransferState;

		[RpcValue]
		private FileEnd fileEnd;

		public CompleteDownloadResult()
		{
		}

		public CompleteDownloadResult(FileTransfer.State fileTransferState, FileEnd fileTransferEnd)
		{
			this.fileTransferState = fileTransferState;
			this.fileEnd = fileTransferEnd;
		}

		public virtual FileTransfer.State getFileTransferState()
		{
			return this.fileTransferState;
		}

		public virtual FileEnd getFileEnd()
		{
			return this.fileEnd;
		}
	}

	[RpcValueObject]
	public class CompleteUploadResult : object
	{
		[RpcValue]
		private FileTransfer.State fileTransferState;

		public CompleteUploadResult()
		{
		}

		public CompleteUploadResult(FileTransfer.State fileTransferState)
		{
			this.fileTransferState = fileTransferState;
		}

		public virtual FileTransfer.State getFileTransferState()
		{
			return this.fileTransferState;
		}
	}

	[RpcValueObject]
	public class ContinueDownloadResult : object
	{
		[RpcValue]
		private FileTransfer.State fileTransferState;

		[RpcValue]
		private FileBlock fileBlock;

		public virtual FileTransfer.State getFileTransferState()
		{
			return this.fileTransferState;
		}

		public virtual FileBlock getFileBlock()
		{
			return this.fileBlock;
		}

		public ContinueDownloadResult()
		{
		}

		public ContinueDownloadResult(FileTransfer.State fileTransferState, FileBlock fileTransferBlock)
		{
			this.fileTransferState = fileTransferState;
			this.fileBlock = fileTransferBlock;
		}
	}

	[RpcValueObject]
	public class ContinueUploadResult : object
	{
		[RpcValue]
		private FileTransfer.State fileTransferState;

		public ContinueUploadResult(FileTransfer.State fileTransferState)
		{
			this.fileTransferState = fileTransferState;
		}

		public virtual FileTransfer.State getFileTransferState()
		{
			return this.fileTransferState;
		}

		public ContinueUploadResult()
		{
		}
	}

	/// <summary>
	/// A block's bytes paired with a digest of those bytes.
	/// </summary>
	[RpcValueObject]
	public class FileBlock : object
	{
		[RpcValue]
		private byte[] data;

		[RpcValue]
		private byte[] blockDigest;

		public virtual byte[] getData()
		{
			return this.data;
		}

		public virtual byte[] getBlockDigest()
		{
			return this.blockDigest;
		}

		public FileBlock(byte[] data, byte[] blockDigest)
		{
			this.data = data;
			this.blockDigest = blockDigest;
		}

		public FileBlock()
		{
		}
	}

	/// <summary>
	/// Carries only the digest of the whole file.
	/// </summary>
	[RpcValueObject]
	public class FileEnd : object
	{
		[RpcValue]
		private byte[] fileDigest;

		public virtual byte[] getFileDigest()
		{
			return this.fileDigest;
		}

		public FileEnd(byte[] fileDigest)
		{
			this.fileDigest = fileDigest;
		}

		public FileEnd()
		{
		}
	}

	/// <summary>
	/// Every state change and listener call that can race goes through methods synchronized on the
	/// instance; getTransferredBytes and getState read without the lock.
	/// </summary>
	public abstract class FileTransferBase : object, FileTransfer
	{
		private FileTransfer.HashMethod hashMethod;

		private string id;

		private FileTransferEventListener eventListener;

		private long transferredBytes;

		private FileTransfer.State state;

		/// <summary>
		/// Decides which side a cancellation is attributed to: cancel() names this side, while a
		/// cancel reported by the peer names the other.
		/// </summary>
		private bool isServerFile;

		/// <summary>
		/// Once set it is not cleared, so later checks keep reporting and rethrowing it.
		/// </summary>
		private FileTransferFailedException failedException;

		private RpcFile rpcFile;

		private static FileTransfer.HashMethod DEFAULT_HASH_METHOD;

		/// <summary>
		/// Called under the lock by cancel, timeout and failure after the state has been changed.
		/// </summary>
		protected internal abstract void cleanUpOnAbort();

		/// <summary>
		/// Listener calls and throws below check this field after their own work, so a failure
		/// recorded before or during that work is reported and rethrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void signalExceptionIfSet()
		{
			if (this.failedException != null)
			{
				this.eventListener.fileTransferFailed(this.failedException);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void throwExceptionIfSet()
		{
			if (this.failedException != null)
			{
				throw this.failedException;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void cancelFromServer()
		{
			// Read before the state is overwritten, because the code depends on whether the
			// transfer was still INITIALIZING.
			int cancelFromServerFailedEventCode = this.getCancelFromServerFailedEventCode();
			this.state = FileTransfer.State.CANCELED;
			this.cleanUpOnAbort();
			this.failedException = new FileTransferFailedException(cancelFromServerFailedEventCode, (FileTransfer)this, "The file transfer has been candelled by the server.");
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void cancelFromClient()
		{
			this.state = FileTransfer.State.CANCELED;
			this.cleanUpOnAbort();
			this.failedException = new FileTransferFailedException(FileTransferFailedEvent.Codes.ABORTED_BY_CLIENT, (FileTransfer)this, "The file transfer has been candelled by the client.");
		}

		/// <summary>
		/// A server cancel during INITIALIZING counts as a denial; in any later state it counts as
		/// an abort.
		/// </summary>
		private int getCancelFromServerFailedEventCode()
		{
			if (this.state == FileTransfer.State.INITIALIZING)
			{
				return FileTransferFailedEvent.Codes.DENIED_BY_SERVER;
			}
			return FileTransferFailedEvent.Codes.ABORTED_BY_SERVER;
		}

		/// <summary>
		/// Order matters: state and exception are set before cleanup, and the listener hears of the
		/// failure before the exception leaves the method.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void failAndThrowImpl(FileTransferFailedException exception)
		{
			this.state = FileTransfer.State.FAILED;
			this.failedException = exception;
			this.cleanUpOnAbort();
			this.eventListener.fileTransferFailed(exception);
			throw exception;
		}

		/// <summary>
		/// A cancel from the peer is the mirror of cancel(): a server file attributes it to the
		/// client and a client file to the server.
		/// </summary>
		private void cancelFromOtherSide()
		{
			if (this.isServerFile)
			{
				this.cancelFromClient();
				return;
			}
			this.cancelFromServer();
		}

		/// <summary>
		/// Notifies the listener but does not throw; callers that need the exception, such as
		/// setIncomingServerState, throw it afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void timeout()
		{
			this.state = FileTransfer.State.TIMEOUT;
			this.cleanUpOnAbort();
			this.failedException = new FileTransferFailedException(FileTransferFailedEvent.Codes.TIMEOUT, (FileTransfer)this, "The client has timed out during the file transfer.");
			this.eventListener.fileTransferFailed(this.failedException);
		}

		public virtual void failAndThrow(int code, string message)
		{
			this.failAndThrowImpl(new FileTransferFailedException(code, (FileTransfer)this, message));
		}

		/// <summary>
		/// Null rpcFile or listener and a null or empty id are rejected by Validate before any
		/// field is set.
		/// </summary>
		public FileTransferBase(string id, RpcFile rpcFile, FileTransfer.HashMethod hashMethod, FileTransferEventListener eventListener, bool isServerFile)
		{
			this.transferredBytes = 0L;
			this.state = FileTransfer.State.INITIALIZING;
			Validate.notNull(rpcFile, "rpcFile=null", new object[0]);
			Validate.notNull(eventListener, "eventListener=null", new object[0]);
			Validate.notEmpty((CharSequence)id, "id=empty", new object[0]);
			this.id = id;
			this.rpcFile = rpcFile;
			this.eventListener = eventListener;
			this.isServerFile = isServerFile;
			// A null hash method falls back to MD5 from the static constructor.
			if (hashMethod == null)
			{
				this.hashMethod = FileTransferBase.DEFAULT_HASH_METHOD;
				return;
			}
			this.hashMethod = hashMethod;
		}

		public virtual long getTransferredBytes()
		{
			return this.transferredBytes;
		}

		/// <summary>
		/// Synchronized so concurrent block handlers do not lose additions to the running total.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal virtual void incrementTransferredBytes(long newlyTransferredBytes)
		{
			this.transferredBytes += newlyTransferredBytes;
		}

		/// <summary>
		/// Uses &gt;= so an overshoot still counts as done; with a file size of 100, a total of 100
		/// or 120 returns true, and a zero-size file is done at once.
		/// </summary>
		public virtual bool allBytesTransferred()
		{
			return this.transferredBytes >= this.rpcFile.getFileInfo().getFileSize();
		}

		/// <summary>
		/// Plain ratio of bytes so far to file size, e.g. 50 of 200 gives 0.25; it is not clamped
		/// to 1.
		/// </summary>
		public virtual double getProgress()
		{
			return (double)this.transferredBytes / (double)this.rpcFile.getFileInfo().getFileSize();
		}

		public virtual FileTransfer.State getState()
		{
			return this.state;
		}

		/// <summary>
		/// If a failure is recorded, it is signalled and thrown before the state can move from
		/// INITIALIZING to RUNNING.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal virtual void initialize()
		{
			this.eventListener.fileTransferInitialized(this);
			this.signalExceptionIfSet();
			this.throwExceptionIfSet();
			this.state = FileTransfer.State.RUNNING;
		}

		/// <summary>
		/// Picks the attribution from which side owns the file; it records the failure but neither
		/// notifies the listener nor throws.
		/// </summary>
		public virtual void cancel()
		{
			if (this.isServerFile)
			{
				this.cancelFromServer();
				return;
			}
			this.cancelFromClient();
		}

		/// <summary>
		/// Unlike cancel(), this always attributes the cancel to the client and also tells the
		/// listener.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void cancelFromClientAndSendEvent()
		{
			this.cancelFromClient();
			this.signalExceptionIfSet();
		}

		public virtual void failAndThrow(int code, string message, System.Exception cause)
		{
			this.failAndThrowImpl(new FileTransferFailedException(code, (FileTransfer)this, message, cause));
		}

		/// <summary>
		/// Does nothing outside RUNNING, so after a cancel, timeout or failure no further progress
		/// events are sent.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void signalProgress()
		{
			if (this.state == FileTransfer.State.RUNNING)
			{
				this.eventListener.fileTransferProgress(this);
				this.signalExceptionIfSet();
				this.throwExceptionIfSet();
			}
		}

		/// <summary>
		/// Does not check failedException, so callers decide when a transfer may complete.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal virtual void complete()
		{
			this.state = FileTransfer.State.COMPLETED;
			this.eventListener.fileTransferCompleted(this);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void setIncomingServerState(FileTransfer.State state)
		{
			// Cancel is mapped to the side opposite this file's owner, then reported and thrown.
			if (state == FileTransfer.State.CANCELED)
			{
				this.cancelFromOtherSide();
				this.signalExceptionIfSet();
				this.throwExceptionIfSet();
			}
			else if (state == FileTransfer.State.TIMEOUT)
			{
				// timeout() already notifies the listener, so only the throw is added here.
				this.timeout();
				this.throwExceptionIfSet();
			}
			else if (state == FileTransfer.State.FAILED)
			{
				// A FAILED state from the peer always becomes ABORTED_BY_SERVER here and throws.
				this.failAndThrow(FileTransferFailedEvent.Codes.ABORTED_BY_SERVER, "The file transfer failed on the server.");
			}
			else
			{
				// Any other state, such as RUNNING or COMPLETED, is copied over as is.
				this.state = state;
			}
		}

		/// <summary>
		/// Lists the main fields for logging; failedException is not included.
		/// </summary>
		public override string ToString()
		{
			return new StringBuilder().append("FileTransferBase [id=").append(this.id).append(", hashMethod=").append((object)this.hashMethod).append(", eventListener=").append((object)this.eventListener).append(", transferredBytes=").append(this.transferredBytes).append(", state=").append((object)this.state).append(", isServerFile=").append(this.isServerFile).append(", rpcFile=").append((object)this.rpcFile).append("]").toString();
		}

		public virtual FileTransfer.HashMethod getHashMethod()
		{
			return this.hashMethod;
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual RpcFile getRpcFile()
		{
			return this.rpcFile;
		}

		/// <summary>
		/// Runs before any constructor reads DEFAULT_HASH_METHOD.
		/// </summary>
		static FileTransferBase()
		{
			FileTransferBase.DEFAULT_HASH_METHOD = FileTransfer.HashMethod.MD5;
		}

		/// <summary>
		/// Called from the static constructors of the subclasses, so the default hash method is
		/// set before they use it.
		/// </summary>
		[SpecialName]
		public static void __clinit()
		{
		}
	}
}
