// Stand-in for the Java class library: java.security.MessageDigest over System.Security.Cryptography, the digest
// streams, SecureRandom, Principal and the security exceptions.
using System.Security.Cryptography;

namespace java.security
{
	public class GeneralSecurityException : java.lang.Exception
	{
		public GeneralSecurityException() { }
		public GeneralSecurityException(string message) : base(message) { }
	}

	public class NoSuchAlgorithmException : GeneralSecurityException
	{
		public NoSuchAlgorithmException() { }
		public NoSuchAlgorithmException(string message) : base(message) { }
	}

	public interface Principal
	{
		string getName();
	}

	public class SecureRandom : java.lang.Object
	{
		public SecureRandom() { }

		public virtual void nextBytes(byte[] bytes) => RandomNumberGenerator.Fill(bytes);
	}

	public class MessageDigest : java.lang.Object
	{
		private readonly string algorithm;
		private readonly HashAlgorithmName hashName;
		private IncrementalHash hash;

		private MessageDigest(string algorithm, HashAlgorithmName hashName)
		{
			this.algorithm = algorithm;
			this.hashName = hashName;
			hash = IncrementalHash.CreateHash(hashName);
		}

		/// <summary>MD5, SHA (SHA-1), SHA-256, SHA-384 or SHA-512, named as in Java.</summary>
		public static MessageDigest getInstance(string algorithm)
		{
			// A null name reaches the default arm here and throws NoSuchAlgorithmException, where
			// Java throws NullPointerException; names Java accepts but this switch lacks, such as
			// SHA-224, also throw here.
			HashAlgorithmName? name = algorithm?.ToUpperInvariant() switch
			{
				"MD5" => HashAlgorithmName.MD5,
				"SHA" or "SHA1" or "SHA-1" => HashAlgorithmName.SHA1,
				"SHA-256" => HashAlgorithmName.SHA256,
				"SHA-384" => HashAlgorithmName.SHA384,
				"SHA-512" => HashAlgorithmName.SHA512,
				_ => null,
			};
			if (name == null)
				throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
			return new MessageDigest(algorithm, name.Value);
		}

		public string getAlgorithm() => algorithm;
		public void update(byte input) => hash.AppendData(new[] { input });
		public void update(byte[] input) => hash.AppendData(input);
		public void update(byte[] input, int offset, int len) => hash.AppendData(input, offset, len);

		/// <summary>The digest of all data given since the last reset; the digest then starts over.</summary>
		public byte[] digest() => hash.GetHashAndReset();

		public byte[] digest(byte[] input)
		{
			update(input);
			return digest();
		}

		public void reset()
		{
			hash.Dispose();
			hash = IncrementalHash.CreateHash(hashName);
		}

		/// <summary>
		/// Java's form also names the provider and the digest's state after the algorithm; this
		/// stub gives only the algorithm and " Message Digest".
		/// </summary>
		public override string toString() => algorithm + " Message Digest";
	}

	/// <summary>Passes the bytes read through a digest.</summary>
	public class DigestInputStream : java.io.FilterInputStream
	{
		protected MessageDigest digest;

		public DigestInputStream(java.io.InputStream stream, MessageDigest digest) : base(stream) { this.digest = digest; }

		public virtual MessageDigest getMessageDigest() => digest;

		public override int read()
		{
			int b = @in.read();
			if (b >= 0)
				digest.update((byte)b);
			return b;
		}

		public override int read(byte[] b, int off, int len)
		{
			int n = @in.read(b, off, len);
			if (n > 0)
				digest.update(b, off, n);
			return n;
		}
	}

	/// <summary>Passes the bytes written through a digest.</summary>
	public class DigestOutputStream : java.io.FilterOutputStream
	{
		protected MessageDigest digest;

		public DigestOutputStream(java.io.OutputStream stream, MessageDigest digest) : base(stream) { this.digest = digest; }

		public virtual MessageDigest getMessageDigest() => digest;

		public override void write(int b)
		{
			digest.update((byte)b);
			@out.write(b);
		}

		public override void write(byte[] b, int off, int len)
		{
			digest.update(b, off, len);
			@out.write(b, off, len);
		}
	}
}
