/*
 * Holds the description, file name, MIME type and size that describe a file for an RPC transfer,
 * with each field marked for RPC value transport. The File-based constructors pass the file to
 * OutgoingFile.validateFile first, then fill in a missing name from the file and a missing MIME
 * type guessed from that name. They then hand everything to init, which stores the strings trimmed
 * and turns null into empty. The copy constructor copies fields unchanged, and equals and hashCode
 * both compare all four fields.
 */
using System;
using java.io;
using java.net;
using org.apache.commons.lang3;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.services.filetransfer.common;

namespace de.cyteren.com.rpc.services.filetransfer
{

	[RpcValueObject(new object[]{(byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;"})]
	public class FileInfo : global::java.lang.Object
	{

		[RpcValue(new object[] {(byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
		private string description = "";

		[RpcValue(new object[] {(byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
		private string fileName = "";

		[RpcValue(new object[] {(byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
		private string mimeType = "";

		[RpcValue(new object[] {(byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;"})]
		private long fileSize;

		public virtual long getFileSize()
		{
			return fileSize;
		}

		public virtual string getFileName()
		{
			return fileName;
		}

		// A null fileName becomes file.getName(), but an empty or blank one is kept and trimmed to
		// "". The MIME type is guessed from the resolved name, so a name ending in ".txt" gives
		// its type from that extension; if no guess is found, the null result is stored as "".
		public FileInfo(File file, string description, string fileName, string mimeType)
		{
			OutgoingFile.validateFile(file);

			if (fileName == null)
			{
				fileName = file.getName();
			}
			if (mimeType == null)
			{
				mimeType = URLConnection.guessContentTypeFromName(fileName);
			}
			init(description, fileName, mimeType, file.length());
		}

		public virtual string getDescription()
		{
			return description;
		}

		public virtual string getMimeType()
		{
			return mimeType;
		}

		public FileInfo(File file) : this(file, null, null, null)
		{
		}

		// Takes the size as given and never touches a file, so nothing checks that fileSize
		// matches any real file.
		[Obsolete]
		[global::java.lang.Deprecated(new object[] {(byte)64, "Ljava/lang/Deprecated;"})]
		public FileInfo(string description, string fileName, string mimeType, long fileSize)
		{
			init(description, fileName, mimeType, fileSize);
		}

		// trimToEmpty strips outer whitespace and maps null to "", so "  a.txt " is stored as
		// "a.txt". Objects built through this method never hold null strings.
		private void init(string description, string fileName, string mimeType, long fileSize)
		{
			this.description = StringUtils.trimToEmpty(description);
			this.fileName = StringUtils.trimToEmpty(fileName);
			this.mimeType = StringUtils.trimToEmpty(mimeType);
			this.fileSize = fileSize;
		}

		// Leaves the field initializers in place: three empty strings and size 0.
		public FileInfo() {}

		// Copies the fields as they are without trimming, so the copy equals the source field by
		// field.
		public FileInfo(FileInfo fileStart)
		{
			description = fileStart.description;
			fileName = fileStart.fileName;
			mimeType = fileStart.mimeType;
			fileSize = fileStart.fileSize;
		}

		public override string toString()
		{
			return "FileInfo [description=" + global::java.lang.String.valueOf(description) + ", fileName=" + global::java.lang.String.valueOf(fileName) + ", mimeType=" + global::java.lang.String.valueOf(mimeType) + ", fileSize=" + fileSize + "]";
		}

		// Combines the four fields with multiplier 31, in a different order from equals. Because
		// both use the same fields, equal objects still give equal hashes.
		public override int hashCode()
		{
			int prime = 31;
			int result = 1;
			result = prime * result + ((description == null) ? 0 : global::java.lang.String.instancehelper_hashCode(description));
			result = prime * result + ((fileName == null) ? 0 : global::java.lang.String.instancehelper_hashCode(fileName));
			// Folds the 64-bit size into an int by XOR-ing its high and low halves. For example,
			// size 4294967301 (high word 1, low word 5) XOR 1 gives 4294967300, whose low 32 bits
			// yield 4.
			result = prime * result + (int)(fileSize ^ ((long)((ulong)fileSize >> 32)));
			result = prime * result + ((mimeType == null) ? 0 : global::java.lang.String.instancehelper_hashCode(mimeType));
			return result;
		}

		// Requires the exact same runtime type, so a subclass instance is never equal to a plain
		// FileInfo, even with equal fields. String fields are compared null-safely.
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (GetType() != obj.GetType())
			{
				return false;
			}
			FileInfo other = (FileInfo) obj;
			if (description == null)
			{
				if (other.description != null)
				{
					return false;
				}
			}
			else if (!description.Equals(other.description))
					{
				return false;
			}
			if (fileName == null)
			{
				if (other.fileName != null)
				{
					return false;
				}
			}
			else if (!fileName.Equals(other.fileName))
					{
				return false;
			}
			if (fileSize != other.fileSize)
			{
				return false;
			}
			if (mimeType == null)
			{
				if (other.mimeType != null)
				{
					return false;
				}
			}
			else if (!mimeType.Equals(other.mimeType))
					{
				return false;
			}
			return true;
		}
	}
}
