/*
 * Publishes a server-side RpcFileDownloadImpl as an RPC object that exposes the methods of the
 * RpcFileDownload interface under a given namespace and required authentication type. The
 * constructor builds both objects once. register and unregister hand that same RpcObject to a
 * registry, and the listener and file-registry methods forward to the implementation.
 */
using System;


#pragma warning disable 1591

namespace de.cyteren.com.rpc.services.filetransfer
{
	public class RpcFileDownloadService : global::java.lang.Object, global::de.cyteren.com.rpc.services.RpcService
	{
		/// <summary>
		/// The two-argument constructor reads this value; the static constructor assigns 30000
		/// before any instance is built.
		/// </summary>
		private static global::java.lang.Long DEFAULT_RPC_CALL_TIMEOUT;

		private global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileDownloadImpl fileDownload;

		private global::de.cyteren.com.rpc.server.RpcObject fileDownloadRpcObject;

		public RpcFileDownloadService(string @namespace, global::java.lang.Class requiredAuthType)
			: this(@namespace, requiredAuthType, RpcFileDownloadService.DEFAULT_RPC_CALL_TIMEOUT.longValue())
		{
		}

		public virtual void addEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			this.fileDownload.addEventListener(listener);
		}

		/// <summary>
		/// Forwards to the implementation's setFileRegistry; getFileRegistry reads the same
		/// registry back.
		/// </summary>
		public virtual void setFileRegisty(global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry fileRegistry)
		{
			this.fileDownload.setFileRegistry(fileRegistry);
		}

		public virtual void removeEventListener(global::de.cyteren.com.rpc.services.filetransfer.FileTransferEventListener listener)
		{
			this.fileDownload.removeEventListener(listener);
		}

		public RpcFileDownloadService(string @namespace, global::java.lang.Class requiredAuthType, long timeout)
		{
			// The timeout goes only to the implementation; this class does nothing else with it.
			this.fileDownload = new global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileDownloadImpl(timeout);
			// The object is created once here so that unregister removes exactly the object that
			// register added.
			this.fileDownloadRpcObject = global::de.cyteren.com.rpc.server.RpcObject.createRpcObjectWithInterfaceMethods(global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::de.cyteren.com.rpc.services.filetransfer.common.RpcFileDownload).TypeHandle), this.fileDownload, @namespace, requiredAuthType);
		}

		public virtual void register(global::de.cyteren.com.rpc.server.RpcObjectRegistry registry)
		{
			registry.registerRpcObject(this.fileDownloadRpcObject);
		}

		public virtual void unregister(global::de.cyteren.com.rpc.server.RpcObjectRegistry registry)
		{
			registry.unregisterRpcObject(this.fileDownloadRpcObject);
		}

		public virtual global::de.cyteren.com.rpc.services.filetransfer.service.RpcFileRegistry getFileRegistry()
		{
			return this.fileDownload.getFileRegistry();
		}

		static RpcFileDownloadService()
		{
			RpcFileDownloadService.DEFAULT_RPC_CALL_TIMEOUT = global::java.lang.Long.valueOf(30000L);
		}
	}
}
