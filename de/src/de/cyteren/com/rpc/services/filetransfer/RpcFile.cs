/*
 * Binds an id, an optional local File and the FileInfo describing it. Each constructor checks its
 * arguments with commons-lang Validate and then calls init. init creates a random UUID when no id
 * is given and builds a FileInfo from the file when none is supplied. A file missing at
 * construction can be attached later through setFile.
 */
using System;
using IKVM.Attributes;
using java.io;
using java.util;

namespace de.cyteren.com.rpc.services.filetransfer
{

	public class RpcFile : global::java.lang.Object
	{
		private string id;
		private File file;
		private FileInfo fileInfo;

		public virtual string getId()
		{
			return id;
		}

		public virtual FileInfo getFileInfo()
		{
			return fileInfo;
		}

		[LineNumberTable(new byte[]{33, 121, 144, 103})]
		public virtual void setFile(File file)
		{
			// A different non-null file is refused once one is set, e.g. a.txt then b.txt throws
			// IllegalStateException. Setting an equal file, passing null, or setting a file while
			// none is held always succeeds.
			if (file != null && this.file != null && !file.equals(this.file))
			{
				string message = "The file for the RpcFile instance can be set only once.";
				throw new global::java.lang.IllegalStateException(message);
			}
			this.file = file;
		}

		[LineNumberTable(new byte[]{159, 186, 104, 127, 16, 114, 114, 107})]
		public RpcFile(string id, File file, FileInfo fileInfo)
		{
			// notEmpty throws NullPointerException for a null id and IllegalArgumentException for
			// an empty one, so a caller-given id is never replaced by a random one.
			org.apache.commons.lang3.Validate.notEmpty(global::java.lang.CharSequence.Cast(id), "id=empty", new object[0]);
			org.apache.commons.lang3.Validate.notNull(fileInfo, "fileInfo=null", new object[0]);
			org.apache.commons.lang3.Validate.notNull(file, "file=null", new object[0]);
			init(id, file, fileInfo);
		}

		public virtual File getFile()
		{
			return file;
		}

		/// <summary>
		/// Leaves the file null until setFile is called.
		/// </summary>
		[LineNumberTable(new byte[]{159, 174, 104, 114, 127, 16, 107})]
		public RpcFile(string id, FileInfo fileInfo)
		{
			org.apache.commons.lang3.Validate.notNull(fileInfo, "fileInfo", new object[0]);
			org.apache.commons.lang3.Validate.notEmpty(global::java.lang.CharSequence.Cast(id), "id=empty", new object[0]);
			init(id, null, fileInfo);
		}

		[LineNumberTable(new byte[]{7, 120, 146, 135, 103, 99, 137, 140})]
		private void init(string id, File file, FileInfo fileInfo)
		{
			// Only the constructors that take no id reach this branch, since the others reject
			// null or empty ids first.
			if (string.IsNullOrEmpty(id))
			{
				this.id = UUID.randomUUID().ToString();
			}
			else
			{
				this.id = id;
			}
			this.file = file;
			if (fileInfo != null)
			{
				this.fileInfo = fileInfo;
			}
			else
			{
				// Only reached through RpcFile(File). The FileInfo constructor validates the file
				// and takes its name, guessed MIME type and length.
				this.fileInfo = new FileInfo(file);
			}
		}

		[LineNumberTable(new byte[]{159, 169, 104, 114, 107})]
		public RpcFile(FileInfo fileInfo)
		{
			org.apache.commons.lang3.Validate.notNull(fileInfo, "fileInfo", new object[0]);
			init(null, null, fileInfo);
		}

		[LineNumberTable(new byte[]{159, 180, 104, 114, 114, 107})]
		public RpcFile(File file, FileInfo fileInfo)
		{
			org.apache.commons.lang3.Validate.notNull(fileInfo, "fileInfo=null", new object[0]);
			org.apache.commons.lang3.Validate.notNull(file, "file=null", new object[0]);
			init(null, file, fileInfo);
		}

		[LineNumberTable(new byte[]{1, 104, 114, 107})]
		public RpcFile(File file)
		{
			org.apache.commons.lang3.Validate.notNull(file, "file=null", new object[0]);
			init(null, file, null);
		}

		[LineNumberTable(91)]
		public override string toString()
		{
			return "RpcFile [id=" + global::java.lang.String.valueOf(id) + ", file=" + global::java.lang.String.valueOf((object)file) + ", fileInfo=" + global::java.lang.String.valueOf((object)fileInfo) + "]";
		}
	}
}
