/*
 * Wraps an XML-RPC struct as a HashMap from member name to XmlRpcType. The map is copied on
 * construction and again in getValue, so the stored map cannot be changed through either
 * reference, although the member values are shared. Equality and hashing delegate to the map, so
 * insertion order never matters.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
namespace de.cyteren.com.rpc.xmlrpc.types
{
	public class XmlRpcStruct : java.lang.Object, XmlRpcType
	{
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Lde/cyteren/com/rpc/xmlrpc/types/XmlRpcType;>;")]
		private HashMap _value;

		[LineNumberTable(new byte[] { 159, 171, 104, 107 })]
		public XmlRpcStruct()
		{
			_value = new HashMap();
		}

		[LineNumberTable(new byte[] { 159, 175, 104, 108 })]
		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Lde/cyteren/com/rpc/xmlrpc/types/XmlRpcType;>;)V")]
		public XmlRpcStruct(HashMap value)
		{
			_value = new HashMap((Map)value);
		}

		[LineNumberTable(38)]
		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Lde/cyteren/com/rpc/xmlrpc/types/XmlRpcType;>;")]
		public virtual HashMap getValue()
		{
			return new HashMap((Map)_value);
		}

		[LineNumberTable(new byte[] { 159, 188, 99, 98, 124 })]
		public override int hashCode()
		{
			int num = 1;
			// A map's hash is the sum of its entry hashes, so it doesn't depend on order; an empty
			// map gives 31*1+0 = 31.
			num = 31 * num + ((_value != null) ? ((AbstractMap)_value).hashCode() : 0);
			return num;
		}

		[LineNumberTable(new byte[] { 7, 100, 130, 99, 130, 110, 130, 103, 104, 104, 130, 115, 130 })]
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
			if (GetType() != obj.GetType())
			{
				return false;
			}
			XmlRpcStruct xmlRpcStruct = (XmlRpcStruct)obj;
			if (_value == null)
			{
				if ((object)xmlRpcStruct._value != null)
				{
					return false;
				}
			}
			else if (!((AbstractMap)_value).equals((object)xmlRpcStruct._value))
			{
				return false;
			}
			return true;
		}

		[LineNumberTable(82)]
		[Signature("()Ljava/lang/Class<*>;")]
		public virtual Class getJavaType()
		{
			// Reports the Map interface rather than HashMap as the Java type.
			return (Class)(object)ClassLiteral<Map>.Value;
		}
	}
}
