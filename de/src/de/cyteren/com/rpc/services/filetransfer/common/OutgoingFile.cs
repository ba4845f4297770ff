/*
 * Reads a local file through a stream that hashes every byte read, for sending it in blocks.
 * openWithDigestName must run before read, closeAndComputeDigest or closeSilently, since it sets
 * the file and the stream; closeAndComputeDigest returns the hash of all bytes read so far.
 * validateFile is a standalone check that needs no opened stream.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.security;
using org.apache.commons.lang3;
using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	public class OutgoingFile : Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Logger log;

		private File file;

		private DigestInputStream inputStream;

		[LineNumberTable(new byte[]
		{
			159, 183, 135, 135,
			124
		})]
		public virtual void openWithDigestName(string digestName, File file)
		{
			this.file = file;
			MessageDigest digest = MessageDigest.getInstance(digestName);
			// DigestInputStream updates digest with each byte that read returns, so the final hash
			// covers only what was actually read.
			inputStream = new DigestInputStream(new BufferedInputStream(new FileInputStream(file)), digest);
		}

		[LineNumberTable(49)]
		public virtual int read(byte[] data)
		{
			// Returns the count of bytes read, at most data.Length, or -1 at end of file; fewer
			// than data.Length may come back before the end.
			return ((FilterInputStream)inputStream).read(data);
		}

		[LineNumberTable(new byte[]
		{
			3, 107
		})]
		public virtual byte[] closeAndComputeDigest()
		{
			((FilterInputStream)inputStream).close();
			return inputStream.getMessageDigest().digest();
		}

		[LineNumberTable(new byte[]
		{
			8, 136, 189, 2, 97, 176
		})]
		public virtual void closeSilently()
		{
			// Unlike IncomingFile.deleteSilently, this keeps the stream field set and leaves the
			// file in place.
			if (inputStream != null)
			{
				try
				{
					((FilterInputStream)inputStream).close();
				}
				catch (IOException e)
				{
					IOException ex = ByteCodeHelper.MapException<IOException>(e, ByteCodeHelper.MapFlags.NoRemapping);
					log.warn("Exception while closing digest input stream.", (Throwable)ex);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			26, 114, 127, 17, 127, 17,
			127, 19
		})]
		public static void validateFile(File file)
		{
			// The checks run in order and stop at the first failure: notNull throws
			// NullPointerException, isTrue throws IllegalArgumentException with the path in the
			// message.
			Validate.notNull(file, "file=null", new object[0]);
			Validate.isTrue(file.exists(), file.getAbsolutePath() + " does not exist", new object[0]);
			Validate.isTrue(file.isFile(), file.getAbsolutePath() + " is not a valid file", new object[0]);
			Validate.isTrue(file.canRead(), file.getAbsolutePath() + " is not readable", new object[0]);
		}

		[LineNumberTable(68)]
		public virtual long getSize() => file.length();

		[LineNumberTable(72)]
		public virtual string getName() => file.getAbsolutePath();

		public virtual File getFile() => file;

		[LineNumberTable(27)]
		public OutgoingFile()
		{
		}

		[LineNumberTable(29)]
		static OutgoingFile()
		{
			log = LogManager.getLogger(ClassLiteral<OutgoingFile>.Value);
		}

		[SpecialName]
		public static void __clinit()
		{
		}
	}
}
