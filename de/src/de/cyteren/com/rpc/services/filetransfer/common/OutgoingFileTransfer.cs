/*
 * Drives the sending side of a block-wise file transfer: initializeTransfer opens the file through
 * a hashing stream and checks its length against the RpcFile's declared size, getBlockToSend is
 * called repeatedly to read and hash the next buffer, getEndToSend returns the whole-file hash
 * once everything is sent, and completeTransfer closes up. One buffer of BUFFER_SIZE bytes is
 * reused for every block. Errors go through failAndThrow with an error code, and cleanUpOnAbort
 * closes the file without deleting it.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.security;
using org.apache.commons.lang3;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	public class OutgoingFileTransfer : FileTransferBase
	{
		public int BUFFER_SIZE;

		private OutgoingFile outgoingFile;

		private MessageDigest transferDigest;

		/// <summary>
		/// Reused for every block; cleanUp sets it to null, so getBlockToSend has to be called
		/// before completeTransfer or an abort.
		/// </summary>
		private byte[] dataBuffer;

		public OutgoingFileTransfer(string id, RpcFile rpcFile, FileTransfer.HashMethod hashMethod, FileTransferEventListener eventListener, bool isServerFile)
			: base(id, rpcFile, hashMethod, eventListener, isServerFile)
		{
			// Bytes read and sent per block.
			BUFFER_SIZE = 65536;
			outgoingFile = new OutgoingFile();
			dataBuffer = new byte[BUFFER_SIZE];
		}

		[LineNumberTable(new byte[]
		{
			159, 187, 102, 102,
			105
		})]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void initializeTransfer(File file)
		{
			initialize();
			initializeTransferDigest();
			initializeFileIO(file);
		}

		[LineNumberTable(new byte[]
		{
			14, 223, 9, 226, 61, 97,
			173
		})]
		private void initializeTransferDigest()
		{
			try
			{
				// The hash method's enum name is used as the algorithm name for the per-block
				// digest.
				transferDigest = MessageDigest.getInstance(getHashMethod().name());
			}
			catch (NoSuchAlgorithmException e)
			{
				NoSuchAlgorithmException ex = ByteCodeHelper.MapException<NoSuchAlgorithmException>(e, ByteCodeHelper.MapFlags.NoRemapping);
				failAndThrow(FileTransfer.ErrorCode.COMMON_IO_ERROR, "Could not create message digest for data transfer.", (Exception)ex);
			}
		}

		[LineNumberTable(new byte[]
		{
			2, 223, 15, 226, 61, 97,
			114, 48, 165, 127, 14, 127,
			5, 21, 165
		})]
		private void initializeFileIO(File file)
		{
			try
			{
				// The same algorithm drives the whole-file hash that getEndToSend later puts into
				// FileEnd.
				outgoingFile.openWithDigestName(getHashMethod().name(), file);
			}
			catch (global::System.Exception t)
			{
				Exception ex = ByteCodeHelper.MapException<Exception>(t, ByteCodeHelper.MapFlags.None);
				if (ex == null)
				{
					throw;
				}
				failAndThrow(FileTransfer.ErrorCode.COMMON_IO_ERROR, "Could not open file for reading " + file.getAbsolutePath(), (Exception)ex);
			}
			// Example: declared 100000 but the file holds 99000 bytes, so Validate.isTrue throws
			// IllegalArgumentException with both numbers in the message.
			Validate.isTrue(outgoingFile.getSize() == getRpcFile().getFileInfo().getFileSize(), "Illegal file size. Expected " + getRpcFile().getFileInfo().getFileSize() + " but actual " + outgoingFile.getSize(), new object[0]);
		}

		[LineNumberTable(new byte[]
		{
			22, 120, 172, 130, 223, 5,
			226, 61, 97, 119, 48, 165,
			110, 122, 119, 47, 165, 104,
			114
		})]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual FileBlock getBlockToSend()
		{
			// Asking for another block once the declared size is reached is rejected.
			if (getTransferredBytes() >= getRpcFile().getFileInfo().getFileSize())
			{
				failAndThrow(FileTransfer.ErrorCode.VALIDATION_ERROR, "Cannot read more data from file, everything has been sent.");
			}
			int num = 0;
			try
			{
				num = outgoingFile.read(dataBuffer);
			}
			catch (IOException e)
			{
				IOException ex = ByteCodeHelper.MapException<IOException>(e, ByteCodeHelper.MapFlags.NoRemapping);
				failAndThrow(FileTransfer.ErrorCode.COMMON_IO_ERROR, "Could not read from outgoing file " + outgoingFile.getName(), (Exception)ex);
			}
			// Only the last block may be short. Example: declared size 100000, first read 65536; a
			// second read of 34464 gives 65536 + 34464 = 100000, not below the size, so it passes,
			// while 0 bytes or a short read before the end fails.
			if (num == 0 || (num < dataBuffer.Length && getTransferredBytes() + num < getRpcFile().getFileInfo().getFileSize()))
			{
				failAndThrow(FileTransfer.ErrorCode.VALIDATION_ERROR, "Cannot read remaining data to send from file " + outgoingFile.getName());
			}
			incrementTransferredBytes(num);
			// The whole buffer is hashed and sent, including the bytes past num in a short last
			// block; receiveBlock hashes the full array as well and writes only up to the declared
			// size.
			byte[] hash = transferDigest.digest(dataBuffer);
			return new FileBlock(dataBuffer, hash);
		}

		[LineNumberTable(new byte[]
		{
			44, 120, 172, 130, 222, 226,
			61, 97, 119, 48, 165
		})]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual FileEnd getEndToSend()
		{
			// Ending is refused until all declared bytes have been counted as sent.
			if (getTransferredBytes() < getRpcFile().getFileInfo().getFileSize())
			{
				failAndThrow(FileTransfer.ErrorCode.VALIDATION_ERROR, "Trying to end transfer before everything has been sent.");
			}
			byte[] fileDigest = null;
			try
			{
				// The hash covers every byte read through the stream; the receiver compares it
				// with the hash of the file it wrote.
				fileDigest = outgoingFile.closeAndComputeDigest();
			}
			catch (IOException e)
			{
				IOException ex = ByteCodeHelper.MapException<IOException>(e, ByteCodeHelper.MapFlags.NoRemapping);
				failAndThrow(FileTransfer.ErrorCode.COMMON_IO_ERROR, "Could not close outgoing file " + outgoingFile.getName(), (Exception)ex);
			}
			return new FileEnd(fileDigest);
		}

		[LineNumberTable(new byte[]
		{
			59, 102, 104
		})]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void completeTransfer()
		{
			// getEndToSend already closed the stream; cleanUp closes it again silently and drops
			// the buffer before the transfer is marked complete.
			cleanUp();
			complete();
		}

		[LineNumberTable(new byte[]
		{
			69, 104
		})]
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal override void cleanUpOnAbort()
		{
			// An abort only closes the stream and drops the buffer; the local file is not deleted
			// here.
			cleanUp();
		}

		[LineNumberTable(new byte[]
		{
			73, 107, 103
		})]
		private void cleanUp()
		{
			outgoingFile.closeSilently();
			dataBuffer = null;
		}

		[LineNumberTable(114)]
		public virtual File getFile() => outgoingFile.getFile();

		[SpecialName]
		public static void __clinit()
		{
		}

		[HideFromJava]
		static OutgoingFileTransfer()
		{
			FileTransferBase.__clinit();
		}
	}
}
