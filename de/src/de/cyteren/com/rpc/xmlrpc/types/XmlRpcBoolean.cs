/*
 * Wraps an XML-RPC boolean as a java.lang.Boolean, built from a boxed or a primitive value and
 * readable in either form, with equality and hashing by value.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
namespace de.cyteren.com.rpc.xmlrpc.types
{
	public class XmlRpcBoolean : java.lang.Object, XmlRpcType
	{
		private Boolean _value;

		[LineNumberTable(new byte[] { 159, 164, 104, 113 })]
		public XmlRpcBoolean(Boolean value)
		{
			// Unboxes and reboxes the value, so a null Boolean throws here; both constructors
			// store a non-null value.
			_value = Boolean.valueOf(value.booleanValue());
		}

		[LineNumberTable(new byte[] { 159, 136, 130, 104, 108 })]
		public XmlRpcBoolean(bool value)
		{
			_value = Boolean.valueOf(value);
		}

		public virtual Boolean toBoxedValue()
		{
			return _value;
		}

		[LineNumberTable(35)]
		public virtual bool toPrimitiveValue()
		{
			return _value.booleanValue();
		}

		[LineNumberTable(new byte[] { 159, 185, 99, 98, 124 })]
		public override int hashCode()
		{
			int num = 1;
			// Boolean.TRUE hashes to 1231 and FALSE to 1237, which gives 31+1231 = 1262 or 31+1237
			// = 1268.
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
			// The runtime class must match exactly, so subclasses compare unequal.
			if (GetType() != obj.GetType())
			{
				return false;
			}
			XmlRpcBoolean xmlRpcBoolean = (XmlRpcBoolean)obj;
			if (_value == null)
			{
				if ((object)xmlRpcBoolean._value != null)
				{
					return false;
				}
			}
			else if (!_value.equals((object)xmlRpcBoolean._value))
			{
				return false;
			}
			return true;
		}

		[LineNumberTable(79)]
		[Signature("()Ljava/lang/Class<*>;")]
		public virtual Class getJavaType()
		{
			return (Class)(object)ClassLiteral<Boolean>.Value;
		}
	}
}
