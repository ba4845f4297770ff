/*
 * Drives the receiving side of a block-wise file transfer: initializeTransfer sets up a per-block
 * digest and opens a temporary file, receiveBlock checks and appends each block, and
 * completeTransfer checks the whole file against the sender's digest. The RpcFile's declared size
 * caps how many bytes are written, and the RpcFile points at the temporary file while data
 * arrives. Errors are reported through failAndThrow with an error code, and cleanUpOnAbort deletes
 * the temp file and unlinks it from the RpcFile. The public methods are synchronized, so calls on
 * one transfer do not interleave.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.security;
using java.util;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	public class IncomingFileTransfer : FileTransferBase
	{
		/// <summary>
		/// Holds the temp file and the whole-file digest, which is a separate MessageDigest from
		/// transferDigest.
		/// </summary>
		private IncomingFile incomingFile;

		/// <summary>
		/// Hashes each block on its own; digest() resets it after every call, so block hashes are
		/// not chained.
		/// </summary>
		private MessageDigest transferDigest;

		[HideFromJava]
		static IncomingFileTransfer()
		{
			FileTransferBase.__clinit();
		}

		public IncomingFileTransfer(string id, RpcFile rpcFile, FileTransfer.HashMethod hashMethod, FileTransferEventListener eventListener, bool isServerFile)
			: base(id, rpcFile, hashMethod, eventListener, isServerFile)
		{
			incomingFile = new IncomingFile();
		}

		[LineNumberTable(new byte[]
		{
			159, 179, 102, 102,
			104
		})]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void initializeTransfer()
		{
			base.initialize();
			initializeTransferDigest();
			initializeFileIO();
		}

		[LineNumberTable(new byte[]
		{
			159, 186, 223, 9, 226, 61,
			97, 173
		})]
		private void initializeTransferDigest()
		{
			try
			{
				// The hash method's enum name is used as the algorithm name, so it must be a name
				// MessageDigest knows.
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
			3, 114, 47, 133, 223, 14,
			226, 61, 97, 114, 48, 165
		})]
		private void initializeFileIO()
		{
			try
			{
				// The same algorithm hashes the whole file; the incoming file name only shapes the
				// temp file's name.
				incomingFile.openWithDigestNameAndDesiredName(getHashMethod().name(), getRpcFile().getFileInfo().getFileName());
				// From here the RpcFile points at the temp file, which cleanUpOnAbort later
				// deletes and unlinks.
				getRpcFile().setFile(incomingFile.getFile());
			}
			catch (global::System.Exception t)
			{
				Exception ex = ByteCodeHelper.MapException<Exception>(t, ByteCodeHelper.MapFlags.None);
				if (ex == null)
				{
					throw;
				}
				failAndThrow(FileTransfer.ErrorCode.COMMON_IO_ERROR, "Could not open temporary file for writing for incoming RPC file " + getRpcFile(), (Exception)ex);
			}
		}

		[LineNumberTable(new byte[]
		{
			14, 103, 153, 172, 140, 115,
			172, 131, 150, 180, 132, 223,
			0, 226, 61, 98, 119, 49,
			229, 69, 104, 102
		})]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void receiveBlock(FileBlock fileTransferBlock)
		{
			byte[] data = fileTransferBlock.getData();
			// The full data array is hashed, including any bytes that the size cap below keeps out
			// of the file.
			if (!Arrays.equals(transferDigest.digest(data), fileTransferBlock.getBlockDigest()))
			{
				failAndThrow(FileTransfer.ErrorCode.VALIDATION_ERROR, "Hash digest of incoming data is incorrect.");
			}
			long size = incomingFile.getSize();
			// Once the file already holds the declared size, any further block is rejected.
			if (size == getRpcFile().getFileInfo().getFileSize())
			{
				failAndThrow(FileTransfer.ErrorCode.VALIDATION_ERROR, "Incomming excessive data.");
			}
			int i = data.Length;
			// Example: declared size 100000, 65536 bytes on disk, a 65536-byte block: i becomes
			// 100000 - 65536 = 34464, so only those bytes are written.
			if (size + i > getRpcFile().getFileInfo().getFileSize())
			{
				i = (int)(getRpcFile().getFileInfo().getFileSize() - size);
			}
			if (i > 0)
			{
				try
				{
					incomingFile.write(data, i);
				}
				catch (IOException e)
				{
					IOException ex = ByteCodeHelper.MapException<IOException>(e, ByteCodeHelper.MapFlags.NoRemapping);
					failAndThrow(FileTransfer.ErrorCode.COMMON_IO_ERROR, "Error writing to file " + incomingFile.getName(), (Exception)ex);
				}
			}
			// Only the bytes kept are counted, so the transferred count tracks the file length.
			incrementTransferredBytes(i);
			signalProgress();
		}

		[LineNumberTable(new byte[]
		{
			47, 130, 190, 2, 97, 173,
			120, 172, 125, 172, 110, 204,
			102
		})]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void completeTransfer(FileEnd fileTransferEnd)
		{
			byte[] array = null;
			try
			{
				// Hash of every byte written, taken after the stream is closed and flushed.
				array = incomingFile.closeAndComputeDigest();
			}
			catch (IOException e)
			{
				IOException ex = ByteCodeHelper.MapException<IOException>(e, ByteCodeHelper.MapFlags.NoRemapping);
				failAndThrow(FileTransfer.ErrorCode.COMMON_IO_ERROR, "Error closing file.", (Exception)ex);
			}
			// Three checks in turn: enough bytes counted, file length equal to the declared size,
			// and whole-file hash equal to the sender's.
			if (getTransferredBytes() < getRpcFile().getFileInfo().getFileSize())
			{
				failAndThrow(FileTransfer.ErrorCode.VALIDATION_ERROR, "File ransfer finished on incomplete file.");
			}
			if (incomingFile.getSize() != getRpcFile().getFileInfo().getFileSize())
			{
				failAndThrow(FileTransfer.ErrorCode.VALIDATION_ERROR, "Transferred file has not the expected size.");
			}
			if (!Arrays.equals(array, fileTransferEnd.getFileDigest()))
			{
				failAndThrow(FileTransfer.ErrorCode.VALIDATION_ERROR, "Hash digest of transferred file is incorrect.");
			}
			complete();
		}

		[LineNumberTable(new byte[]
		{
			72, 107, 110
		})]
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal override void cleanUpOnAbort()
		{
			// The partial file is deleted before the RpcFile is unlinked from it.
			incomingFile.deleteSilently();
			getRpcFile().setFile(null);
		}

		[SpecialName]
		public static void __clinit()
		{
		}
	}
}
