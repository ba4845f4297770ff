/*
 * Describes a failed transfer through the transfer, a message, a numeric code and the underlying
 * cause. Codes names the values 1 to 7 that getCode is compared against.
 */
using System;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.services.filetransfer
{

	public interface FileTransferFailedEvent
	{
		FileTransfer getFileTransfer();

		string getMessage();

		int getCode();

		Exception getCause();

		public class Codes : global::java.lang.Object
		{
			public const int DENIED_BY_SERVER = 1;
			public const int ABORTED_BY_CLIENT = 2;
			public const int ABORTED_BY_SERVER = 3;
			public const int FILE_CORRUPT = 4;
			public const int RPC_EXCEPTION = 5;
			public const int FILE_IO_FAILURE = 6;
			public const int TIMEOUT = 7;
			[LineNumberTable(21)]
			public Codes() {}
		}
	}
}
