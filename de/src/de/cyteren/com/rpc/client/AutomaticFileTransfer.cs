/*
 * Translates RpcFile values in RPC calls to and from file ids by uploading and downloading through
 * two remote agents. The factory checks whether file transfer is enabled for the request's
 * interface and method, and builds an instance only if it is. The constructor asks the request's
 * client for a download agent and an upload agent, each in a namespace derived from the RPC method
 * name. Listener methods forward to the matching agent. Transfer failures in either direction
 * surface as IllegalArgumentException carrying the original exception as cause.
 */
namespace de.cyteren.com.rpc.client
{
	using global::System;
	
	
	public class AutomaticFileTransfer : global::java.lang.Object, global::de.cyteren.com.rpc.common.valuetranslation.FileTranslator
	{
		
		/// <summary>
		/// Does the uploads for translateFileToFileId and holds the upload listeners; assigned once
		/// in the constructor, like the download agent below.
		/// </summary>
		private global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadAgent fileUploadAgent;
		
		private global::de.cyteren.com.rpc.services.filetransfer.RpcFileDownloadAgent fileDownloadAgent;
		
		/// <summary>
		/// Returns null when file transfer is disabled for the request's interface and method, so
		/// callers must check the result. In that case the listeners are never examined; when
		/// enabled, both must be non-null because the add methods reject null.
		/// </summary>
		public static global::de.cyteren.com.rpc.client.AutomaticFileTransfer createAutomaticFileTransferForRequest(global::de.cyteren.com.rpc.client.OutgoingRequest request, global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener downloadListener, global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener uploadListener)
		{
			if (global::de.cyteren.com.rpc.server.AutomaticFileTransfer.isFileTransferEnabledForMethod(request.getRpcInterface(), request.getRpcMethod()))
			{
				global::de.cyteren.com.rpc.client.AutomaticFileTransfer automaticFileTransfer = new global::de.cyteren.com.rpc.client.AutomaticFileTransfer(request);
				automaticFileTransfer.addFileDownloadEventListener(downloadListener);
				automaticFileTransfer.addFileUploadEventListener(uploadListener);
				return automaticFileTransfer;
			}
			else
			{
				return null;
			}
		}
		
		private AutomaticFileTransfer(global::de.cyteren.com.rpc.client.OutgoingRequest request)
		{
			string rpcMethodName = request.getRpcMethodName();
			global::de.cyteren.com.rpc.common.RpcTransportToken targetTransportToken = request.getTargetTransportToken();
			global::de.cyteren.com.rpc.client.RpcClientBase rpcClient = request.getRpcClient();
			// The client must actually be an RpcClient or this cast fails. Both agents are created
			// with the request's target transport token, each in its own namespace computed from
			// the same method name.
			this.fileDownloadAgent = (global::de.cyteren.com.rpc.services.filetransfer.RpcFileDownloadAgent)(object)((global::de.cyteren.com.rpc.client.RpcClient)rpcClient).createRpcAgent(global::de.cyteren.com.rpc.server.AutomaticFileTransfer.getFileDownloadNamespace(rpcMethodName), (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.com.rpc.services.filetransfer.RpcFileDownloadAgent>.Value, targetTransportToken);
			this.fileUploadAgent = (global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadAgent)(object)((global::de.cyteren.com.rpc.client.RpcClient)rpcClient).createRpcAgent(global::de.cyteren.com.rpc.server.AutomaticFileTransfer.getFileUploadNamespace(rpcMethodName), (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.com.rpc.services.filetransfer.RpcFileUploadAgent>.Value, targetTransportToken);
		}
		
		public virtual void addFileDownloadEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			// Validate.notNull throws for a null listener, so a null never reaches the agent's
			// listener list.
			global::org.apache.commons.lang3.Validate.notNull((object)listener, "listener=null", new object[0]);
			this.fileDownloadAgent.addEventListener(listener);
		}
		
		public virtual void addFileUploadEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			global::org.apache.commons.lang3.Validate.notNull((object)listener, "listener=null", new object[0]);
			this.fileUploadAgent.addEventListener(listener);
		}
		
		public virtual void removeFileUploadEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			global::org.apache.commons.lang3.Validate.notNull((object)listener, "listener=null", new object[0]);
			this.fileUploadAgent.removeEventListener(listener);
		}
		
		public virtual void removeFileDownloadEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			global::org.apache.commons.lang3.Validate.notNull((object)listener, "listener=null", new object[0]);
			this.fileDownloadAgent.removeEventListener(listener);
		}
		
		public virtual string translateFileToFileId(global::de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile)
		{
			// A missing file becomes an empty id, which translateFileIdToFile turns back into
			// null, so a null file survives the round trip.
			if (rpcFile == null)
			{
				return "";
			}
			global::de.cyteren.com.rpc.services.filetransfer.FileInfo fileInfo = rpcFile.getFileInfo();
			try
			{
				// The description, file name and MIME type come from the file's FileInfo; only the
				// id of the uploaded copy is returned.
				global::de.cyteren.com.rpc.services.filetransfer.RpcFile uploadedFile = this.fileUploadAgent.uploadFile(fileInfo.getDescription(), fileInfo.getFileName(), fileInfo.getMimeType(), rpcFile.getFile());
				return uploadedFile.getId();
			}
			catch (global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException ex)
			{
				string text = "Could not upload file in method parameter to the server.";
				// The transfer failure is kept as the cause of the thrown exception.
				throw new global::java.lang.IllegalArgumentException(text, ex);
			}
		}
		
		public virtual global::de.cyteren.com.rpc.services.filetransfer.RpcFile translateFileIdToFile(string fileId)
		{
			global::java.lang.CharSequence cs = global::java.lang.CharSequence.Cast(fileId);
			// StringUtils.isEmpty is true for both null and an empty string, so either yields null
			// without any download.
			if (global::org.apache.commons.lang3.StringUtils.isEmpty(cs))
			{
				return null;
			}
			try
			{
				return this.fileDownloadAgent.downloadFile(fileId);
			}
			catch (global::de.cyteren.com.rpc.services.filetransfer.FileTransferFailedException ex)
			{
				// The failing id goes into the message, e.g. id 42 gives "A file with the id 42
				// could not be retrieved from the server."
				string text = new global::java.lang.StringBuilder().append("A file with the id ").append(fileId).append(" could not be retrieved from the server.").toString();
				throw new global::java.lang.IllegalArgumentException(text, ex);
			}
		}
	}
}
