/*
 * Wraps an XML-RPC string value, which may be null, with equality and hashing by string content;
 * getJavaType reports java.lang.String.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
namespace de.cyteren.com.rpc.xmlrpc.types
{
	public class XmlRpcString : java.lang.Object, XmlRpcType
	{
		private string _value;

		[LineNumberTable(new byte[] { 159, 164, 104, 103 })]
		public XmlRpcString(string value)
		{
			_value = value;
		}

		public virtual string toStringValue()
		{
			return _value;
		}

		[LineNumberTable(new byte[] { 159, 177, 99, 98, 124 })]
		public override int hashCode()
		{
			int num = 1;
			// Example: "a" has hash 97, so the result is 31+97 = 128; null gives 31.
			num = 31 * num + ((_value == null) ? 0 : global::java.lang.String.instancehelper_hashCode(_value));
			return num;
		}

		[LineNumberTable(new byte[] { 159, 188, 100, 130, 99, 130, 110, 130, 103, 104, 104, 130, 115, 130 })]
		public override bool equals(object obj)
		{
			if ((object)this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// The runtime class must match exactly, so subclasses compare unequal.
			if (GetType() != obj.GetType())
			{
				return false;
			}
			XmlRpcString xmlRpcString = (XmlRpcString)obj;
			if (_value == null)
			{
				if (xmlRpcString._value != null)
				{
					return false;
				}
			}
			else if (!global::java.lang.String.instancehelper_equals(_value, (object)xmlRpcString._value))
			{
				return false;
			}
			return true;
		}

		[LineNumberTable(71)]
		[Signature("()Ljava/lang/Class<*>;")]
		public virtual Class getJavaType()
		{
			return (Class)(object)ClassLiteral<global::java.lang.String>.Value;
		}
	}
}
