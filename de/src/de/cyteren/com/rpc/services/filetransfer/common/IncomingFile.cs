/*
 * Receives a file's bytes into a temporary file whose name is built from a wanted file name,
 * hashing every written byte with a named algorithm. openWithDigestNameAndDesiredName must run
 * first, since it creates the file and the stream that write, closeAndComputeDigest, getSize and
 * getName use. write flushes after each call, so getSize reports the bytes written so far, and
 * closeAndComputeDigest closes the stream and returns the hash of everything written.
 * deleteSilently closes the stream, deletes the file and clears both fields, logging instead of
 * throwing when either step fails.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.security;
using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.services.filetransfer.common
{
	public class IncomingFile : Object
	{
		[LineNumberTable(26)]
		public IncomingFile()
		{
		}

		[LineNumberTable(28)]
		static IncomingFile()
		{
			log = LogManager.getLogger(ClassLiteral<IncomingFile>.Value);
		}

		[LineNumberTable(new byte[]
		{
			159, 183, 141, 135,
			127, 2
		})]
		public virtual void openWithDigestNameAndDesiredName(string digestName, string desiredName)
		{
			// The temp file is created before the digest is looked up, so if getInstance throws,
			// file is already set and deleteSilently can still remove it.
			@file = createTempFile(desiredName);
			MessageDigest digest = MessageDigest.getInstance(digestName);
			// DigestOutputStream feeds each byte written through it into digest, so the hash
			// covers exactly the bytes that reach the file.
			outputStream = new DigestOutputStream(new BufferedOutputStream(new FileOutputStream(@file)), digest);
		}

		[LineNumberTable(new byte[]
		{
			159, 191, 103, 135
		})]
		private File createTempFile(string desiredNameTrimmed)
		{
			// The name is split at its last dot: "report.tar.gz" gives prefix "report.tar" and
			// suffix ".gz".
			string prefix = getPrefix(desiredNameTrimmed);
			string suffix = getSuffix(desiredNameTrimmed);
			return File.createTempFile(prefix, suffix);
		}

		[LineNumberTable(new byte[]
		{
			17, 98, 127, 1, 147, 107,
			134, 105, 157
		})]
		private static string getPrefix(string desiredName)
		{
			string text = null;
			if (desiredName != null && String.instancehelper_contains(desiredName, CharSequence.Cast(".")))
			{
				// A name such as ".bashrc" gives an empty prefix here, which the fallback below
				// replaces.
				text = String.instancehelper_substring(desiredName, 0, String.instancehelper_lastIndexOf(desiredName, "."));
			}
			if (text == null || String.instancehelper_isEmpty(text))
			{
				// Names without any dot also end up here, so the temp file name keeps nothing of
				// the wanted name.
				text = "filetransfer";
			}
			// File.createTempFile rejects prefixes shorter than three characters, so "a.txt" gives
			// "a", padded to "a__".
			while (String.instancehelper_length(text) < 3)
			{
				text = text + "_";
			}
			return text;
		}

		[LineNumberTable(new byte[]
		{
			6, 98, 127, 1, 114, 104,
			162
		})]
		private static string getSuffix(string desiredName)
		{
			string result = null;
			if (desiredName != null && String.instancehelper_contains(desiredName, CharSequence.Cast(".")))
			{
				// The suffix keeps the dot, e.g. ".gz"; when no dot is found the suffix stays null
				// and File.createTempFile uses ".tmp".
				result = String.instancehelper_substring(desiredName, String.instancehelper_lastIndexOf(desiredName, "."));
				if (String.instancehelper_isEmpty(result))
				{
					return null;
				}
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			31, 110, 109
		})]
		public virtual void write(byte[] data, int dataLength)
		{
			// Flushing after every write moves buffered bytes into the file, so getSize, which
			// reads the file length, counts them; receiveBlock depends on that count.
			outputStream.write(data, 0, dataLength);
			((FilterOutputStream)outputStream).flush();
		}

		[LineNumberTable(new byte[]
		{
			36, 107
		})]
		public virtual byte[] closeAndComputeDigest()
		{
			((FilterOutputStream)outputStream).close();
			// Closing first flushes the last buffered bytes into the digest path; digest() then
			// returns the hash and resets the digest.
			return outputStream.getMessageDigest().digest();
		}

		[LineNumberTable(new byte[]
		{
			41, 136, 189, 2, 97, 144,
			167, 104, 109, 159, 15, 135
		})]
		public virtual void deleteSilently()
		{
			if (outputStream != null)
			{
				// The stream is closed before the delete, since an open file may not be deletable
				// on some platforms.
				try
				{
					((FilterOutputStream)outputStream).close();
				}
				catch (IOException e)
				{
					IOException ex = ByteCodeHelper.MapException<IOException>(e, ByteCodeHelper.MapFlags.NoRemapping);
					log.warn("Exception while closing digest output stream.", (Throwable)ex);
				}
				// Both fields are cleared so that a second call does nothing.
				outputStream = null;
			}
			if (@file != null)
			{
				if (!@file.delete())
				{
					log.warn("Could not delete temporary output file " + @file.getAbsolutePath());
				}
				@file = null;
			}
		}

		[LineNumberTable(109)]
		public virtual long getSize() => @file.length();

		[LineNumberTable(113)]
		public virtual string getName() => @file.getAbsolutePath();

		public virtual File getFile() => @file;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Logger log;

		private DigestOutputStream outputStream;

		private File file;

		[SpecialName]
		public static void __clinit()
		{
		}
	}
}
