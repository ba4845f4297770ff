// Stand-in for the Java class library: java.io.File over System.IO, the Serializable ghost interface and the java.io exceptions.
using System.IO;
using System.Runtime.Serialization;

namespace java.io
{
	public class File : java.lang.Object, Serializable.__Interface, java.lang.Comparable
	{
		private readonly string path;

		public File(string pathname) { path = pathname ?? throw new java.lang.NullPointerException(); }
		/// <summary>
		/// A rooted child replaces the parent here, as Path.Combine does, while Java's File appends
		/// it: parent "a" with child "/b" gives "/b" here and "a/b" in Java.
		/// </summary>
		public File(File parent, string child) : this(parent == null ? child : System.IO.Path.Combine(parent.path, child)) { }

		public string getPath() => path;
		public string getName() => System.IO.Path.GetFileName(path);
		public string getAbsolutePath() => System.IO.Path.GetFullPath(path);
		public bool exists() => System.IO.File.Exists(path) || Directory.Exists(path);
		public bool isFile() => System.IO.File.Exists(path);
		public long length() => isFile() ? new FileInfo(path).Length : 0L;

		public bool canRead()
		{
			// Opens the file, where Java only checks the permission, so a readable directory gives
			// false here.
			try
			{
				using (System.IO.File.OpenRead(path))
					return true;
			}
			catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException)
			{
				return false;
			}
		}

		public bool delete()
		{
			try
			{
				if (System.IO.File.Exists(path)) { System.IO.File.Delete(path); return true; }
				if (Directory.Exists(path)) { Directory.Delete(path); return true; }
				return false;
			}
			catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException)
			{
				return false;
			}
		}

		/// <summary>Creates the file if it does not exist yet; false when it already did.</summary>
		public bool createNewFile()
		{
			try
			{
				using (new FileStream(path, FileMode.CreateNew))
					return true;
			}
			catch (System.IO.IOException) when (exists())
			{
				return false;
			}
			catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException)
			{
				throw new IOException(e.Message, e);
			}
		}

		/// <summary>A new empty file in the temporary folder named prefix + a unique part + suffix (".tmp" when null).</summary>
		public static File createTempFile(string prefix, string suffix)
		{
			if (prefix.Length < 3)
				throw new java.lang.IllegalArgumentException("Prefix string too short");
			string dir = System.IO.Path.GetTempPath();
			while (true)
			{
				string candidate = System.IO.Path.Combine(dir, prefix + (System.Random.Shared.NextInt64() & long.MaxValue) + (suffix ?? ".tmp"));
				var f = new File(candidate);
				if (f.createNewFile())
					return f;
			}
		}

		/// <summary>
		/// Compares case-sensitively on every platform, and equals and hashCode follow suit; Java's
		/// File ignores case on Windows.
		/// </summary>
		public int compareTo(object o) => string.CompareOrdinal(path, ((File)o).path);
		public override bool equals(object o) => o is File f && f.path == path;
		public override int hashCode() => java.lang.String.instancehelper_hashCode(path) ^ 1234321;
		public override string toString() => path;
	}

	/// <summary>Java's Serializable as an IKVM ghost interface: a struct over any object that is one.</summary>
	public struct Serializable
	{
		public object __n419d09ce27d40ccf8a2fb2a7;

		public interface __Interface
		{
		}

		public static bool IsInstance(object o) => o is __Interface || o is string || o is System.Array || o is System.Exception;

		public static Serializable Cast(object o)
		{
			if (o != null && !IsInstance(o))
				throw new java.lang.ClassCastException(java.lang.Object.instancehelper_getClass(o).getName() + " cannot be cast to java.io.Serializable");
			Serializable s;
			s.__n419d09ce27d40ccf8a2fb2a7 = o;
			return s;
		}

		public object ToObject() => __n419d09ce27d40ccf8a2fb2a7;
		public override string ToString() => java.lang.Object.instancehelper_toString(__n419d09ce27d40ccf8a2fb2a7);
		public override bool Equals(object o) => o is Serializable s ? Equals(s.__n419d09ce27d40ccf8a2fb2a7, __n419d09ce27d40ccf8a2fb2a7) : Equals(o, __n419d09ce27d40ccf8a2fb2a7);
		public override int GetHashCode() => __n419d09ce27d40ccf8a2fb2a7?.GetHashCode() ?? 0;
	}

	[System.Serializable]
	public class IOException : java.lang.Exception
	{
		public IOException() { }
		public IOException(string message) : base(message) { }
		public IOException(string message, System.Exception cause) : base(message, cause) { }
		public IOException(System.Exception cause) : base(cause) { }
		protected IOException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[System.Serializable]
	public class FileNotFoundException : IOException
	{
		public FileNotFoundException() { }
		public FileNotFoundException(string message) : base(message) { }
		public FileNotFoundException(string message, System.Exception cause) : base(message, cause) { }
	}
}
