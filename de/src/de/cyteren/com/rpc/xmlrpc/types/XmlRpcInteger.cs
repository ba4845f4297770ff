/*
 * Wraps an XML-RPC integer as a boxed Integer, built from either form and readable as a boxed
 * Integer or a primitive int, with equality and hashing by value.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
namespace de.cyteren.com.rpc.xmlrpc.types
{
	public class XmlRpcInteger : java.lang.Object, XmlRpcType
	{
		private global::java.lang.Integer _value;

		[LineNumberTable(new byte[] { 159, 164, 104, 103 })]
		public XmlRpcInteger(global::java.lang.Integer value)
		{
			// Keeps the given reference, so a null Integer is stored; equals and hashCode treat it
			// as null, but unboxing it in toPrimitiveValue throws.
			_value = value;
		}

		[LineNumberTable(new byte[] { 159, 168, 104, 108 })]
		public XmlRpcInteger(int value)
		{
			_value = global::java.lang.Integer.valueOf(value);
		}

		public virtual global::java.lang.Integer toBoxedValue()
		{
			return _value;
		}

		[LineNumberTable(35)]
		public virtual int toPrimitiveValue()
		{
			return _value.intValue();
		}

		[LineNumberTable(new byte[] { 159, 185, 99, 98, 124 })]
		public override int hashCode()
		{
			int num = 1;
			// Example: a value of 5 hashes to 31*1+5 = 36, and null hashes to 31.
			num = 31 * num + ((_value != null) ? _value.hashCode() : 0);
			return num;
		}

		[LineNumberTable(new byte[] { 4, 100, 130, 99, 130, 110, 130, 103, 104, 104, 130, 115, 130 })]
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
			// The runtime class must match exactly, so instances of a subclass never compare
			// equal.
			if (GetType() != obj.GetType())
			{
				return false;
			}
			XmlRpcInteger xmlRpcInteger = (XmlRpcInteger)obj;
			if (_value == null)
			{
				if ((object)xmlRpcInteger._value != null)
				{
					return false;
				}
			}
			else if (!_value.equals((object)xmlRpcInteger._value))
			{
				return false;
			}
			return true;
		}

		[LineNumberTable(79)]
		[Signature("()Ljava/lang/Class<*>;")]
		public virtual Class getJavaType()
		{
			return (Class)(object)ClassLiteral<global::java.lang.Integer>.Value;
		}
	}
}
