// Stand-in for the IKVM runtime: ikvm.io, Java streams over System.IO streams and back.
using System.IO;

namespace ikvm.io
{
	/// <summary>A java.io.InputStream that reads a System.IO.Stream.</summary>
	public class InputStreamWrapper : java.io.InputStream
	{
		/// <summary>
		/// Unlike Java's InputStream.read, which throws IndexOutOfBoundsException for a negative
		/// off or len or a range past the array's end, this stub checks no bounds: a zero len
		/// returns 0 at once and any other range goes straight to Stream.Read.
		/// </summary>
		private readonly Stream stream;

		public InputStreamWrapper(Stream stream) { this.stream = stream; }

		public override int read() => java.io.IO.run(() => stream.ReadByte());

		public override int read(byte[] b, int off, int len)
		{
			if (len == 0)
				return 0;
			int n = java.io.IO.run(() => stream.Read(b, off, len));
			return n == 0 ? -1 : n;
		}

		public override int available() => java.io.IO.run(() => stream.CanSeek ? (int)System.Math.Min(int.MaxValue, stream.Length - stream.Position) : 0);
		public override void close() => java.io.IO.run(() => { stream.Dispose(); return 0; });

		/// <summary>A .NET Stream view of a Java InputStream.</summary>
		public static Stream asStream(java.io.InputStream @in) => @in is InputStreamWrapper w ? w.stream : new JavaInputStream(@in);

		private sealed class JavaInputStream : Stream
		{
			private readonly java.io.InputStream @in;

			internal JavaInputStream(java.io.InputStream @in) { this.@in = @in; }

			public override int Read(byte[] buffer, int offset, int count)
			{
				int n = @in.read(buffer, offset, count);
				return n < 0 ? 0 : n;
			}

			public override bool CanRead => true;
			public override bool CanSeek => false;
			public override bool CanWrite => false;
			public override long Length => throw new System.NotSupportedException();
			public override long Position { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }
			public override void Flush() { }
			public override long Seek(long offset, SeekOrigin origin) => throw new System.NotSupportedException();
			public override void SetLength(long value) => throw new System.NotSupportedException();
			public override void Write(byte[] buffer, int offset, int count) => throw new System.NotSupportedException();

			protected override void Dispose(bool disposing)
			{
				if (disposing)
					@in.close();
				base.Dispose(disposing);
			}
		}
	}

	/// <summary>A java.io.OutputStream that writes a System.IO.Stream.</summary>
	public class OutputStreamWrapper : java.io.OutputStream
	{
		private readonly Stream stream;

		public OutputStreamWrapper(Stream stream) { this.stream = stream; }

		public override void write(int b) => java.io.IO.run(() => { stream.WriteByte((byte)b); return 0; });
		public override void write(byte[] b, int off, int len) => java.io.IO.run(() => { stream.Write(b, off, len); return 0; });
		public override void flush() => java.io.IO.run(() => { stream.Flush(); return 0; });
		public override void close() => java.io.IO.run(() => { stream.Dispose(); return 0; });
	}
}
