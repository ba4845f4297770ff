/*
 * An exception that carries a numeric error code and the affected transfer. It also implements
 * FileTransferFailedEvent, so the exception itself can serve as the failure event. Its explicit
 * interface members forward getMessage and getCause to java.lang.Throwable, and getReasonThrowable
 * gives callers the most specific throwable at hand.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services.filetransfer
{

	[Serializable]
	[Implements(new string[]{"de.cyteren.com.rpc.services.filetransfer.FileTransferFailedEvent"})]
	public class FileTransferFailedException : global::java.lang.Exception, FileTransferFailedEvent
	{

		private const long serialVersionUID = -2573740260041251353L;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int _code;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private FileTransfer _fileTransfer;

		// The message goes to the base exception, and no cause is set, so getReasonThrowable
		// returns this instance.
		[LineNumberTable(new byte[]{159, 164, 105, 103, 103})]
		public FileTransferFailedException(int errorCode, FileTransfer file, string message) : base(message)
		{
			_code = errorCode;
			_fileTransfer = file;
		}

		[LineNumberTable(new byte[]{159, 170, 107, 103, 103})]
		public FileTransferFailedException(int errorCode, FileTransfer file, string message, global::System.Exception cause) : base(message, cause)
		{
			_code = errorCode;
			_fileTransfer = file;
		}

		public virtual FileTransfer getFileTransfer()
		{
			return _fileTransfer;
		}

		public virtual int getCode()
		{
			return _code;
		}

		// Returns the wrapped cause when one was given and otherwise this exception itself, so the
		// result is never null.
		[LineNumberTable(new byte[]{10, 103, 99, 130})]
		public virtual global::System.Exception getReasonThrowable()
		{
			global::System.Exception cause = global::java.lang.Throwable.instancehelper_getCause(this);
			if (cause == null)
			{
				return this;
			}
			return cause;
		}

		[LineNumberTable(70)]
		public override string toString()
		{
			// Shows only the code and the transfer, not the message or the cause.
			return "FileTransferFailedException [_code=" + _code + ", _fileTransfer=" + global::java.lang.String.valueOf((object)_fileTransfer) + "]";
		}

		// Forwards to Throwable's message, which is the one passed to the constructor.
		string FileTransferFailedEvent.getMessage()
		{
			return global::java.lang.Throwable.instancehelper_getMessage(this);
		}

		global::System.Exception FileTransferFailedEvent.getCause()
		{
			return global::java.lang.Throwable.instancehelper_getCause(this);
		}

		[HideFromJava]
		protected FileTransferFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
