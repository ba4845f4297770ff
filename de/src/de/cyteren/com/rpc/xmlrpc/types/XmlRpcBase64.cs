/*
 * Holds XML-RPC binary data as a byte array that is cloned both on the way in and on the way out,
 * so neither the caller's array nor a returned array shares the stored bytes.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
namespace de.cyteren.com.rpc.xmlrpc.types
{
	public class XmlRpcBase64 : java.lang.Object, XmlRpcType
	{
		private byte[] _value;

		[LineNumberTable(new byte[] { 159, 164, 104, 113 })]
		public XmlRpcBase64(byte[] value)
		{
			_value = (byte[])value.Clone();
		}

		[LineNumberTable(27)]
		public virtual byte[] getValue()
		{
			return (byte[])_value.Clone();
		}

		[LineNumberTable(35)]
		[Signature("()Ljava/lang/Class<*>;")]
		public virtual Class getJavaType()
		{
			return (Class)(object)ClassLiteral<byte[]>.Value;
		}
	}
}
