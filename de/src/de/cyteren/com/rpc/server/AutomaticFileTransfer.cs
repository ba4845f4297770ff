/*
 * Handles automatic file transfer for one RPC method: it decides from the method's
 * value-translation annotation and its parameter and return types whether upload and download
 * services are needed, and swaps RpcFile values for string ids. Uploaded files arrive through the
 * upload service, are registered in a per-instance RpcFileRegistry when the upload completes, and
 * are taken out again by translateFileIdToFile when parameters are resolved. Returned files are
 * registered by translateFileToFileId so the download service, which shares the same registry, can
 * serve them. Nested listeners log transfer events and delete files after download, failure or
 * registry timeout, according to the two delete flags.
 */
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.valuetranslation;
using de.cyteren.com.rpc.services.filetransfer;
using de.cyteren.com.rpc.services.filetransfer.service;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.lang.reflect;
using java.util;
using org.apache.commons.lang3;
using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.server;

public class AutomaticFileTransfer : Object, FileTranslator
{
	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
	private static Logger log = LogManager.getLogger((Class)ClassLiteral<AutomaticFileTransfer>.Value);

	/// <summary>
	/// Default lifetime in milliseconds of an uploaded file in the registry, set to 1,800,000 (30
	/// minutes) by the static constructor; each constructor copies it, so changing it affects only
	/// instances created afterwards.
	/// </summary>
	public static long DEFAULT_UPLOAD_TIMEOUT;

	/// <summary>
	/// Default lifetime in milliseconds of a file registered for download, also 30 minutes and also
	/// copied per instance.
	/// </summary>
	public static long DEFAULT_DOWNLOAD_TIMEOUT;

	/// <summary>
	/// Download files are kept by default, while uploaded files are deleted by default when their
	/// registry entry times out.
	/// </summary>
	public static bool DEFAULT_DELETE_DOWNLOAD_FILES = false;

	public static bool DEFAULT_DELETE_UPLOAD_FILES = true;

	private bool deleteDownloadFiles;

	private bool deleteUploadFiles;

	/// <summary>
	/// Null when no parameter of the method needs file translation; every use of this field checks
	/// for null first.
	/// </summary>
	[Modifiers(Modifiers.Private | Modifiers.Final)]
	private RpcFileUploadService fileUploadService;

	/// <summary>
	/// Null when the return type needs no file translation; it is the only service handed the
	/// shared registry.
	/// </summary>
	[Modifiers(Modifiers.Private | Modifiers.Final)]
	private RpcFileDownloadService fileDownloadService;

	/// <summary>
	/// Holds uploaded files until their ids are resolved and returned files until they are
	/// downloaded; created per instance even when neither service exists.
	/// </summary>
	[Modifiers(Modifiers.Private | Modifiers.Final)]
	private RpcFileRegistry fileRegistry;

	private long uploadTimeout = DEFAULT_UPLOAD_TIMEOUT;

	private long downloadTimeout = DEFAULT_DOWNLOAD_TIMEOUT;

	[LineNumberTable(new byte[] { 160, 135, 122 })]
	private void registerUploadedFile(RpcFile rpcFile)
	{
		// Called from UploadListener once an upload completes; the file stays registered for the
		// current uploadTimeout until translateFileIdToFile takes it out or it expires.
		fileRegistry.registerRpcFile(rpcFile, Long.valueOf(uploadTimeout), null);
	}

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
	[LineNumberTable(new byte[] { 161, 8, 99, 130, 127, 20 })]
	private static bool deleteFile(File file)
	{
		// A null file counts as deleted so callers need no check; otherwise the result of
		// File.delete is returned, which the callers here ignore.
		if (file == null)
		{
			return true;
		}
		log.debug(new StringBuilder().append("Deleting file ").append(file.getAbsolutePath()).append(" after file transfer")
			.toString());
		return file.delete();
	}

	[Signature("(Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)Z")]
	[LineNumberTable(new byte[] { 160, 98, 178, 99, 137 })]
	public static bool isFileTransferEnabledForMethod(Class rpcInterface, Method rpcMethod)
	{
		// A missing RpcValueTranslation annotation on the interface or method means no automatic
		// file transfer.
		RpcValueTranslation rpcValueTranslation = (RpcValueTranslation)ReflectionUtils.findRpcAnnotation((Class)(object)ClassLiteral<RpcValueTranslation>.Value, rpcInterface, rpcMethod);
		if (rpcValueTranslation != null)
		{
			return rpcValueTranslation.automaticFileTransfer();
		}
		return false;
	}

	[Signature("(Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)I")]
	[LineNumberTable(new byte[] { 160, 109, 178, 99, 137 })]
	private static int getValueTranslationVersionForMethod(Class rpcInterface, Method rpcMethod)
	{
		RpcValueTranslation rpcValueTranslation = (RpcValueTranslation)ReflectionUtils.findRpcAnnotation((Class)(object)ClassLiteral<RpcValueTranslation>.Value, rpcInterface, rpcMethod);
		if (rpcValueTranslation != null)
		{
			return rpcValueTranslation.version();
		}
		// createAutomaticFileTransferForCall checks isFileTransferEnabledForMethod first, so that
		// path never reaches this exception.
		throw new IllegalArgumentException("RPC value translation is not enabled for the given method.");
	}

	[LineNumberTable(234)]
	private static bool isFileTranslationRequiredForReturnType(Method method, int valueTranslationVersion)
	{
		// The result decides whether a download service is created.
		return ValueTranslator.isFileTranslationRequiredForType(method.getGenericReturnType(), valueTranslationVersion);
	}

	[LineNumberTable(new byte[] { 160, 124, 130, 117, 102, 12, 230, 69 })]
	private static bool isFileTranslationRequiredForParameters(Method method, int valueTranslationVersion)
	{
		int result = 0;
		Type[] genericParameterTypes = method.getGenericParameterTypes();
		int num = genericParameterTypes.Length;
		for (int i = 0; i < num; i++)
		{
			Type parameterType = genericParameterTypes[i];
			// Once result becomes 1 the && skips further type checks, so the loop only tracks
			// whether any parameter needs translation; if only the second of three parameters
			// does, result goes 0, 1, 1, and a method with no parameters gives false.
			result = ((result == 0 && !ValueTranslator.isFileTranslationRequiredForType(parameterType, valueTranslationVersion)) ? 0 : 1);
		}
		return result != 0;
	}

	[Signature("(Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;ZZ)V")]
	[LineNumberTable(new byte[]
	{
		159, 119, 165, 232, 35, 139, 235, 72, 139, 235,
		82, 107, 146, 99, 119, 114, 147, 167, 99, 119,
		148, 135
	})]
	private AutomaticFileTransfer(string @namespace, Class requiredAuthType, bool fileDownload, bool fileUpload)
	{
		deleteDownloadFiles = DEFAULT_DELETE_DOWNLOAD_FILES;
		deleteUploadFiles = DEFAULT_DELETE_UPLOAD_FILES;
		uploadTimeout = DEFAULT_UPLOAD_TIMEOUT;
		downloadTimeout = DEFAULT_DOWNLOAD_TIMEOUT;
		// Every instance has a registry, so the translate methods and timeout listeners work even
		// without services.
		fileRegistry = new RpcFileRegistry();
		fileRegistry.addFileTimeoutListener(new TimeoutListener(this));
		if (fileDownload)
		{
			// The download namespace is the given one plus ".rpcFileDownload"; giving the service
			// the shared registry lets it find files registered by translateFileToFileId.
			fileDownloadService = new RpcFileDownloadService(getFileDownloadNamespace(@namespace), requiredAuthType);
			fileDownloadService.addEventListener(new DownloadListener(this));
			fileDownloadService.setFileRegisty(fileRegistry);
		}
		else
		{
			fileDownloadService = null;
		}
		if (fileUpload)
		{
			// The upload service gets no registry; UploadListener registers completed uploads
			// instead.
			fileUploadService = new RpcFileUploadService(getFileUploadNamespace(@namespace), requiredAuthType);
			fileUploadService.addEventListener(new UploadListener(this));
		}
		else
		{
			fileUploadService = null;
		}
	}

	[LineNumberTable(160)]
	public static string getFileDownloadNamespace(string @namespace)
	{
		// For example "calc" becomes "calc.rpcFileDownload".
		return new StringBuilder().append(@namespace).append(".rpcFileDownload").toString();
	}

	[LineNumberTable(164)]
	public static string getFileUploadNamespace(string @namespace)
	{
		// For example "calc" becomes "calc.rpcFileUpload".
		return new StringBuilder().append(@namespace).append(".rpcFileUpload").toString();
	}

	[Signature("(Ljava/lang/Class<*>;Ljava/lang/reflect/Method;Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)Lde/cyteren/com/rpc/server/AutomaticFileTransfer;")]
	[LineNumberTable(new byte[] { 34, 105, 104, 104, 104, 140 })]
	public static AutomaticFileTransfer createAutomaticFileTransferForCall(Class rpcInterface, Method rpcMethod, string @namespace, Class requiredAuthType)
	{
		// Returns null when the annotation is absent or automaticFileTransfer is false; an
		// instance may still end up with neither service if no type needs file translation.
		AutomaticFileTransfer result = null;
		if (isFileTransferEnabledForMethod(rpcInterface, rpcMethod))
		{
			int valueTranslationVersionForMethod = getValueTranslationVersionForMethod(rpcInterface, rpcMethod);
			bool fileDownload = isFileTranslationRequiredForReturnType(rpcMethod, valueTranslationVersionForMethod);
			bool fileUpload = isFileTranslationRequiredForParameters(rpcMethod, valueTranslationVersionForMethod);
			result = new AutomaticFileTransfer(@namespace, requiredAuthType, fileDownload, fileUpload);
		}
		return result;
	}

	[LineNumberTable(new byte[] { 66, 146, 104, 142 })]
	public virtual void addFileDownloadEventListener(FileTransferEventListener listener)
	{
		// A null listener is rejected even when there is no download service; without the service
		// the call does nothing.
		Validate.notNull((object)listener, "listener=null", new object[0]);
		if (fileDownloadService != null)
		{
			fileDownloadService.addEventListener(listener);
		}
	}

	[LineNumberTable(new byte[] { 74, 146, 104, 142 })]
	public virtual void removeFileDownloadEventListener(FileTransferEventListener listener)
	{
		Validate.notNull((object)listener, "listener=null", new object[0]);
		if (fileDownloadService != null)
		{
			fileDownloadService.removeEventListener(listener);
		}
	}

	[LineNumberTable(new byte[] { 82, 146, 104, 142 })]
	public virtual void addFileUploadEventListener(FileTransferEventListener listener)
	{
		// A null listener is rejected even when there is no upload service; without the service
		// the call does nothing.
		Validate.notNull((object)listener, "listener=null", new object[0]);
		if (fileUploadService != null)
		{
			fileUploadService.addEventListener(listener);
		}
	}

	[LineNumberTable(new byte[] { 90, 146, 104, 142 })]
	public virtual void removeFileUploadEventListener(FileTransferEventListener listener)
	{
		Validate.notNull((object)listener, "listener=null", new object[0]);
		if (fileUploadService != null)
		{
			fileUploadService.removeEventListener(listener);
		}
	}

	[LineNumberTable(new byte[] { 98, 146, 110 })]
	public virtual void addFileTimeoutListener(RpcFileRegistry.FileTimeoutListener listener)
	{
		Validate.notNull((object)listener, "listener=null", new object[0]);
		// Timeout listeners go to the registry, so they can be added whether or not either service
		// was created, and run alongside the internal TimeoutListener.
		fileRegistry.addFileTimeoutListener(listener);
	}

	[LineNumberTable(new byte[] { 104, 146, 110 })]
	public virtual void removeFileTimeoutListener(RpcFileRegistry.FileTimeoutListener listener)
	{
		Validate.notNull((object)listener, "listener=null", new object[0]);
		fileRegistry.removeFileTimeoutListener(listener);
	}

	[Signature("()Ljava/util/List<Lde/cyteren/com/rpc/services/RpcService;>;")]
	[LineNumberTable(new byte[] { 118, 103, 104, 141, 104, 141 })]
	public virtual List getRpcServices()
	{
		// The upload service comes first; the list is empty when neither service exists.
		ArrayList arrayList = new ArrayList(2);
		if (fileUploadService != null)
		{
			arrayList.add((object)fileUploadService);
		}
		if (fileDownloadService != null)
		{
			arrayList.add((object)fileDownloadService);
		}
		return arrayList;
	}

	[LineNumberTable(new byte[] { 160, 70, 99, 166, 125 })]
	public virtual string translateFileToFileId(RpcFile rpcFile)
	{
		if (rpcFile == null)
		{
			// A null file is sent as an empty id, which translateFileIdToFile maps back to null.
			return "";
		}
		// Registered with the current download timeout and a count of 1; the non-null count is
		// what marks it as a download file for TimeoutListener.
		fileRegistry.registerRpcFile(rpcFile, Long.valueOf(downloadTimeout), Integer.valueOf(1));
		return rpcFile.getId();
	}

	[LineNumberTable(new byte[] { 160, 84, 120, 162, 109, 99, 223, 37 })]
	public virtual RpcFile translateFileIdToFile(string fileId)
	{
		// A null or empty id stands for no file.
		if (StringUtils.isEmpty(java.lang.CharSequence.Cast(fileId)))
		{
			return null;
		}
		// Unregistering means each uploaded id resolves only once; a second lookup of the same id
		// throws.
		RpcFile rpcFile = fileRegistry.unregisterFile(fileId);
		if (rpcFile == null)
		{
			// Covers ids never uploaded, already resolved, or removed by timeout.
			throw new IllegalArgumentException(new StringBuilder().append("A file with the id ").append(fileId).append(" has not been uploaded or the upload has expired. Current expiration time is ")
				.append(uploadTimeout)
				.append("ms")
				.toString());
		}
		return rpcFile;
	}

	public virtual long getUploadTimeout()
	{
		return uploadTimeout;
	}

	public virtual void setUploadTimeout(long uploadTimeout)
	{
		// The timeout is passed to the registry at registration, so the new value applies only to
		// files registered afterwards.
		this.uploadTimeout = uploadTimeout;
	}

	public virtual long getDownloadTimeout()
	{
		return downloadTimeout;
	}

	public virtual void setDownloadTimeout(long downloadTimeout)
	{
		// Applies only to files registered for download after the change.
		this.downloadTimeout = downloadTimeout;
	}

	public virtual bool getDeleteDownloadFiles()
	{
		return deleteDownloadFiles;
	}

	public virtual void setDeleteDownloadFiles(bool deleteDownloadFiles)
	{
		// Read when a download event or timeout occurs, so the change also affects transfers
		// already under way.
		this.deleteDownloadFiles = deleteDownloadFiles;
	}

	public virtual bool getDeleteUploadFiles()
	{
		return deleteUploadFiles;
	}

	public virtual void setDeleteUploadFiles(bool deleteUploadFiles)
	{
		this.deleteUploadFiles = deleteUploadFiles;
	}

	[LineNumberTable(new byte[] { 159, 184, 239, 70, 235, 70, 235, 69, 230, 69 })]
	static AutomaticFileTransfer()
	{
		// 1,800,000 ms is 30 minutes for both defaults.
		DEFAULT_UPLOAD_TIMEOUT = 1800000L;
		DEFAULT_DOWNLOAD_TIMEOUT = 1800000L;
	}

	[InnerClass(null, Modifiers.Private)]
	internal class DownloadListener : Object, FileTransferEventListener
	{
		internal AutomaticFileTransfer outer;

		[LineNumberTable(298)]
		internal DownloadListener(AutomaticFileTransfer outer)
		{
			this.outer = outer;
		}

		[LineNumberTable(new byte[] { 160, 214, 109, 108, 137 })]
		private void deleteDownloadFileIfRequested(FileTransfer fileTransfer)
		{
			if (outer.deleteDownloadFiles)
			{
				// The flag is read at event time, not when the transfer started.
				File file = fileTransfer.getRpcFile().getFile();
				deleteFile(file);
			}
		}

		[LineNumberTable(new byte[] { 160, 187, 108, 159, 7 })]
		public virtual void fileTransferInitialized(FileTransfer transfer)
		{
			if (log.isTraceEnabled())
			{
				log.trace(new StringBuilder().append("Initialized file download: ").append((object)transfer)
					.toString());
			}
		}

		[LineNumberTable(new byte[] { 160, 194, 108, 159, 33 })]
		public virtual void fileTransferProgress(FileTransfer transfer)
		{
			if (log.isTraceEnabled())
			{
				log.trace(new StringBuilder().append("Progress ").append(transfer.getProgress())
					.append(" in file download ")
					.append(transfer.getId())
					.toString());
			}
		}

		[LineNumberTable(new byte[] { 160, 201, 127, 5, 110 })]
		public virtual void fileTransferFailed(FileTransferFailedEvent failedEvent)
		{
			log.info(new StringBuilder().append("File download failded: ").append((object)failedEvent)
				.toString());
			// A failed download also deletes the file on disk when the flag is set, even though
			// the transfer did not finish.
			deleteDownloadFileIfRequested(failedEvent.getFileTransfer());
		}

		[LineNumberTable(new byte[] { 160, 207, 108, 159, 5, 105 })]
		public virtual void fileTransferCompleted(FileTransfer fileTransfer)
		{
			if (log.isDebugEnabled())
			{
				log.debug(new StringBuilder().append("Completed download: ").append((object)fileTransfer)
					.toString());
			}
			deleteDownloadFileIfRequested(fileTransfer);
		}
	}

	[InnerClass(null, Modifiers.Private)]
	internal class TimeoutListener : Object, RpcFileRegistry.FileTimeoutListener
	{
		internal AutomaticFileTransfer outer;

		[LineNumberTable(252)]
		internal TimeoutListener(AutomaticFileTransfer outer)
		{
			this.outer = outer;
		}

		[LineNumberTable(new byte[] { 160, 142, 112, 110, 193, 109, 110, 129 })]
		public virtual void fileRemvedByTimeout(RpcFile removedFile, Integer count)
		{
			// A null count marks a file that came in by upload (registerUploadedFile passes null).
			// Files handed out for download are registered with a count of 1. An upload file whose
			// deleteUploadFiles is false is kept.
			if (count == null && outer.deleteUploadFiles)
			{
				deleteFile(removedFile.getFile());
			}
			else if (count != null && outer.deleteDownloadFiles)
			{
				deleteFile(removedFile.getFile());
			}
		}
	}

	[InnerClass(null, Modifiers.Private)]
	internal class UploadListener : Object, FileTransferEventListener
	{
		internal AutomaticFileTransfer outer;

		[LineNumberTable(269)]
		internal UploadListener(AutomaticFileTransfer outer)
		{
			this.outer = outer;
		}

		[LineNumberTable(new byte[] { 160, 158, 108, 159, 7 })]
		public virtual void fileTransferInitialized(FileTransfer transfer)
		{
			if (log.isTraceEnabled())
			{
				log.trace(new StringBuilder().append("Initialized file upload: ").append((object)transfer)
					.toString());
			}
		}

		[LineNumberTable(new byte[] { 160, 165, 108, 159, 33 })]
		public virtual void fileTransferProgress(FileTransfer transfer)
		{
			if (log.isTraceEnabled())
			{
				log.trace(new StringBuilder().append("Progress ").append(transfer.getProgress())
					.append(" in file upload ")
					.append(transfer.getId())
					.toString());
			}
		}

		[LineNumberTable(new byte[] { 160, 172, 127, 7 })]
		public virtual void fileTransferFailed(FileTransferFailedEvent failedEvent)
		{
			log.info(new StringBuilder().append("File upload failded: ").append((object)failedEvent)
				.toString());
		}

		[LineNumberTable(new byte[] { 160, 177, 108, 159, 5, 115 })]
		public virtual void fileTransferCompleted(FileTransfer fileTransfer)
		{
			if (log.isDebugEnabled())
			{
				log.debug(new StringBuilder().append("Completed file upload: ").append((object)fileTransfer)
					.toString());
			}
			// From here the file can be resolved by id through translateFileIdToFile until
			// uploadTimeout expires.
			outer.registerUploadedFile(fileTransfer.getRpcFile());
		}
	}
}
