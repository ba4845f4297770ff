/*
 * Wraps an XML-RPC array as a list of XmlRpcType elements with copy-in and copy-out: both the list
 * constructor and getValue make a new ArrayList. Callers therefore cannot change the stored list,
 * although the elements themselves are shared. Equality and hashing delegate to the list, so two
 * arrays are equal when they hold equal elements in the same order.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
namespace de.cyteren.com.rpc.xmlrpc.types
{
	public class XmlRpcArray : java.lang.Object, XmlRpcType
	{
		[Signature("Ljava/util/ArrayList<Lde/cyteren/com/rpc/xmlrpc/types/XmlRpcType;>;")]
		private ArrayList _value;

		[LineNumberTable(new byte[] { 159, 173, 104, 107 })]
		public XmlRpcArray()
		{
			_value = new ArrayList();
		}

		[LineNumberTable(new byte[] { 159, 177, 104, 108 })]
		[Signature("(Ljava/util/List<Lde/cyteren/com/rpc/xmlrpc/types/XmlRpcType;>;)V")]
		public XmlRpcArray(List value)
		{
			_value = new ArrayList((Collection)value);
		}

		[LineNumberTable(40)]
		[Signature("()Ljava/util/ArrayList<Lde/cyteren/com/rpc/xmlrpc/types/XmlRpcType;>;")]
		public virtual ArrayList getValue()
		{
			return new ArrayList((Collection)_value);
		}

		[LineNumberTable(new byte[] { 159, 190, 99, 98, 124 })]
		public override int hashCode()
		{
			int num = 1;
			// Example: an empty list has hash 1, so the result is 31*1+1 = 32.
			num = 31 * num + ((_value != null) ? ((AbstractList)_value).hashCode() : 0);
			return num;
		}

		[LineNumberTable(new byte[] { 9, 100, 130, 99, 130, 110, 130, 103, 104, 104, 130, 115, 130 })]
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
			// The runtime types must match exactly, so a subclass instance is never equal to an
			// XmlRpcArray.
			if (GetType() != obj.GetType())
			{
				return false;
			}
			XmlRpcArray xmlRpcArray = (XmlRpcArray)obj;
			if (_value == null)
			{
				if ((object)xmlRpcArray._value != null)
				{
					return false;
				}
			}
			else if (!((AbstractList)_value).equals((object)xmlRpcArray._value))
			{
				return false;
			}
			return true;
		}

		[LineNumberTable(84)]
		[Signature("()Ljava/lang/Class<*>;")]
		public virtual Class getJavaType()
		{
			// Reports ArrayList, the type that getValue returns.
			return (Class)(object)ClassLiteral<ArrayList>.Value;
		}
	}
}
