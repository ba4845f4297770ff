// Stand-in for the Java class library: the java.io byte streams and readers, over System.IO streams.
using System.IO;

namespace java.io
{
	public interface Closeable : java.lang.AutoCloseable
	{
	}

	public abstract class InputStream : java.lang.Object, Closeable
	{
		/// <summary>The next byte (0 to 255), or -1 at the end of the stream.</summary>
		public abstract int read();

		public virtual int read(byte[] b) => read(b, 0, b.Length);

		public virtual int read(byte[] b, int off, int len)
		{
			if (len == 0)
				return 0;
			int c = read();
			if (c == -1)
				return -1;
			b[off] = (byte)c;
			int i = 1;
			// An IOException from a later read() escapes here, and the bytes already copied are
			// lost; Java's InputStream catches it and returns the count read so far.
			for (; i < len && (c = read()) != -1; i++)
				b[off + i] = (byte)c;
			return i;
		}

		public virtual int available() => 0;
		public virtual void close() { }
	}

	public abstract class OutputStream : java.lang.Object, Closeable
	{
		public abstract void write(int b);

		public virtual void write(byte[] b) => write(b, 0, b.Length);

		public virtual void write(byte[] b, int off, int len)
		{
			for (int i = 0; i < len; i++)
				write(b[off + i]);
		}

		public virtual void flush() { }
		public virtual void close() { }
	}

	public class FilterInputStream : InputStream
	{
		protected volatile InputStream @in;

		protected FilterInputStream(InputStream @in) { this.@in = @in; }

		public override int read() => @in.read();
		public override int read(byte[] b) => read(b, 0, b.Length);
		public override int read(byte[] b, int off, int len) => @in.read(b, off, len);
		public override int available() => @in.available();
		public override void close() => @in.close();
	}

	public class FilterOutputStream : OutputStream
	{
		protected OutputStream @out;

		public FilterOutputStream(OutputStream @out) { this.@out = @out; }

		public override void write(int b) => @out.write(b);
		public override void write(byte[] b) => write(b, 0, b.Length);
		/// <summary>
		/// Hands the whole range to the inner stream. Java's FilterOutputStream writes it byte by
		/// byte through write(int), so a subclass that overrides only write(int) sees array writes
		/// there but not here.
		/// </summary>
		public override void write(byte[] b, int off, int len) => @out.write(b, off, len);
		public override void flush() => @out.flush();

		public override void close()
		{
			try
			{
				flush();
			}
			finally
			{
				@out.close();
			}
		}
	}

	/// <summary>Adds no buffer of its own: the streams beneath (file and network streams) buffer already.</summary>
	public class BufferedInputStream : FilterInputStream
	{
		public BufferedInputStream(InputStream @in) : base(@in) { }
	}

	/// <summary>Adds no buffer of its own: the streams beneath (file and network streams) buffer already.</summary>
	public class BufferedOutputStream : FilterOutputStream
	{
		public BufferedOutputStream(OutputStream @out) : base(@out) { }
	}

	public class DataInputStream : FilterInputStream
	{
		public DataInputStream(InputStream @in) : base(@in) { }
	}

	public class DataOutputStream : FilterOutputStream
	{
		public DataOutputStream(OutputStream @out) : base(@out) { }
	}

	public class FileInputStream : ikvm.io.InputStreamWrapper
	{
		public FileInputStream(File file) : this(file.getPath()) { }
		public FileInputStream(string name) : base(open(name, FileMode.Open, FileAccess.Read)) { }

		internal static Stream open(string name, FileMode mode, FileAccess access)
		{
			try
			{
				return new FileStream(name, mode, access);
			}
			catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException)
			{
				throw new FileNotFoundException(name + " (" + e.Message + ")", e);
			}
		}
	}

	public class FileOutputStream : ikvm.io.OutputStreamWrapper
	{
		public FileOutputStream(File file) : this(file.getPath(), false) { }
		public FileOutputStream(File file, bool append) : this(file.getPath(), append) { }
		public FileOutputStream(string name) : this(name, false) { }
		public FileOutputStream(string name, bool append) : base(FileInputStream.open(name, append ? FileMode.Append : FileMode.Create, FileAccess.Write)) { }
	}

	public abstract class Reader : java.lang.Object, Closeable
	{
		public abstract int read(char[] cbuf, int off, int len);

		public virtual int read()
		{
			var c = new char[1];
			return read(c, 0, 1) == -1 ? -1 : c[0];
		}

		public abstract void close();
	}

	/// <summary>Decodes the bytes of an InputStream (UTF-8 unless a charset is given).</summary>
	public class InputStreamReader : Reader
	{
		internal readonly StreamReader reader;

		public InputStreamReader(InputStream @in) : this(@in, System.Text.Encoding.UTF8) { }
		public InputStreamReader(InputStream @in, java.nio.charset.Charset cs) : this(@in, System.Text.Encoding.GetEncoding(cs.name())) { }
		/// <summary>
		/// An unknown charset name throws .NET's ArgumentException here, where Java throws
		/// UnsupportedEncodingException.
		/// </summary>
		public InputStreamReader(InputStream @in, string charsetName) : this(@in, System.Text.Encoding.GetEncoding(charsetName)) { }

		private InputStreamReader(InputStream @in, System.Text.Encoding encoding)
		{
			// StreamReader skips a leading byte order mark of the given encoding, so a UTF-8 BOM
			// is dropped here, while Java's InputStreamReader returns it as U+FEFF.
			reader = new StreamReader(ikvm.io.InputStreamWrapper.asStream(@in ?? throw new java.lang.NullPointerException()), encoding, false);
		}

		public override int read(char[] cbuf, int off, int len)
		{
			int n = IO.run(() => reader.Read(cbuf, off, len));
			return n == 0 && len > 0 ? -1 : n;
		}

		public override void close() => IO.run(() => { reader.Dispose(); return 0; });
	}

	public class BufferedReader : Reader
	{
		private readonly Reader @in;
		private readonly TextReader text;

		public BufferedReader(Reader @in)
		{
			this.@in = @in;
			text = @in is InputStreamReader isr ? isr.reader : new ReaderTextReader(@in);
		}

		/// <summary>The next line without its terminator (\n, \r or \r\n), or null at the end.</summary>
		public string readLine() => IO.run(() => text.ReadLine());

		public override int read(char[] cbuf, int off, int len)
		{
			int n = IO.run(() => text.Read(cbuf, off, len));
			return n == 0 && len > 0 ? -1 : n;
		}

		public override void close() => @in.close();

		private sealed class ReaderTextReader : TextReader
		{
			private readonly Reader reader;
			private int peeked = -2;

			internal ReaderTextReader(Reader reader) { this.reader = reader; }

			public override int Peek() => peeked != -2 ? peeked : peeked = reader.read();

			public override int Read()
			{
				int c = Peek();
				peeked = -2;
				return c;
			}
		}
	}

	/// <summary>Runs .NET I/O with Java's exceptions.</summary>
	internal static class IO
	{
		internal static T run<T>(System.Func<T> action)
		{
			try
			{
				return action();
			}
			catch (System.Exception e) when (e is System.IO.IOException || e is System.ObjectDisposedException || e is System.UnauthorizedAccessException)
			{
				throw new IOException(e.Message, e);
			}
		}
	}
}
