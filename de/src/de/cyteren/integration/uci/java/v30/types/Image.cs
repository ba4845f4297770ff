/*
 * Carries binary image data together with a MIME type string and a hash string, as an RPC value
 * object. equals and hashCode compare the byte array by content rather than by reference, and
 * toString deliberately leaves the bytes out. Accessors store and return references without
 * copying, and serialization passes through IKVM's Java helpers.
 */
using System;
using ikvm.extensions;
using java.io;
using java.lang;
using java.util;

namespace de.cyteren.integration.uci.java.v30.types
{
	[Serializable]
	[global::de.cyteren.com.rpc.annotation.RpcValueObject]
	public class Image : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// The array is stored by reference, so changing it after setData alters the image's
		/// equality and hash.
		/// </summary>
		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private byte[] data;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string mimeType;

		[global::de.cyteren.com.rpc.annotation.RpcValue]
		private string hash;

		[global::IKVM.Attributes.LineNumberTable(25)]
		public Image()
		{
		}

		public virtual byte[] getData()
		{
			return this.data;
		}

		public virtual void setData(byte[] data)
		{
			// The caller's array is kept as given, not copied.
			this.data = data;
		}

		public virtual string getMimeType()
		{
			return this.mimeType;
		}

		public virtual void setMimeType(string mimeType)
		{
			this.mimeType = mimeType;
		}

		public virtual string getHash()
		{
			return this.hash;
		}

		public virtual void setHash(string hash)
		{
			this.hash = hash;
		}

		[global::IKVM.Attributes.LineNumberTable(66)]
		public override string toString()
		{
			// The bytes are replaced by a fixed placeholder text, so even very large images
			// produce a short string.
			return new global::java.lang.StringBuilder().append("Image [data=<skipped binary data>, mimeType=").append(this.mimeType).append(", hash=").append(this.hash).append("]").toString();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			21,
			99,
			98,
			113,
			124,
			124
		})]
		public override int hashCode()
		{
			int hashCode = 1;
			// Arrays.hashCode hashes the array's contents and returns 0 for a null array. With all
			// three fields null, the result goes 1 → 31 → 961 → 29791.
			hashCode = 31 * hashCode + Arrays.hashCode(this.data);
			hashCode = 31 * hashCode + ((this.hash == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.hash));
			return 31 * hashCode + ((this.mimeType == null) ? 0 : global::java.lang.String.instancehelper_hashCode(this.mimeType));
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			31,
			100,
			130,
			99,
			130,
			110,
			130,
			103,
			115,
			130,
			104,
			104,
			130,
			115,
			130,
			104,
			104,
			130,
			115,
			130
		})]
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
			if (base.GetType() != obj.GetType())
			{
				return false;
			}
			Image image = (Image)obj;
			// Arrays.equals compares the arrays by length and by each byte. Two null arrays count
			// as equal, and a null array never equals a non-null one.
			if (!Arrays.equals(this.data, image.data))
			{
				return false;
			}
			// The stored hash string is compared like any other field, and the data is never used
			// to recompute it.
			if (this.hash == null)
			{
				if (image.hash != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.hash, image.hash))
			{
				return false;
			}
			if (this.mimeType == null)
			{
				if (image.mimeType != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(this.mimeType, image.mimeType))
			{
				return false;
			}
			return true;
		}

		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// The IKVM Java serialization helper writes the data, mimeType and hash fields into
			// the SerializationInfo.
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected Image(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
