/*
 * Wraps an XML-RPC double as a boxed Double, built from a boxed or a primitive value, with
 * equality and hashing through Objects.equals and Objects.hash.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
namespace de.cyteren.com.rpc.xmlrpc.types
{
	public class XmlRpcDouble : java.lang.Object, XmlRpcType
	{
		private global::java.lang.Double _value;

		[LineNumberTable(new byte[] { 159, 166, 104, 103 })]
		public XmlRpcDouble(global::java.lang.Double value)
		{
			// Keeps the given reference as it is, so a null is accepted; equals and hashCode
			// handle a null value.
			_value = value;
		}

		[LineNumberTable(new byte[] { 159, 170, 104, 109 })]
		public XmlRpcDouble(double value)
		{
			_value = global::java.lang.Double.valueOf(value);
		}

		public virtual global::java.lang.Double toBoxedValue()
		{
			return _value;
		}

		[LineNumberTable(37)]
		public virtual double toPrimitiveValue()
		{
			return _value.doubleValue();
		}

		[LineNumberTable(new byte[] { 159, 184, 100, 130, 113, 130, 103 })]
		public override bool equals(object o)
		{
			if ((object)this == o)
			{
				return true;
			}
			if (o == null || GetType() != o.GetType())
			{
				return false;
			}
			XmlRpcDouble xmlRpcDouble = (XmlRpcDouble)o;
			// Double.equals compares bit patterns, so NaN equals NaN, while 0.0 and -0.0 differ.
			return Objects.equals((object)_value, (object)xmlRpcDouble._value);
		}

		[LineNumberTable(54)]
		public override int hashCode()
		{
			// Objects.hash hashes a one-element array, giving 31 + the value's hash, or 31 for
			// null.
			return Objects.hash(new object[1] { _value });
		}

		[LineNumberTable(62)]
		[Signature("()Ljava/lang/Class<*>;")]
		public virtual Class getJavaType()
		{
			return (Class)(object)ClassLiteral<global::java.lang.Double>.Value;
		}
	}
}
