/*
 * Wraps an XML-RPC date-time as a java.util.Date that is cloned on construction and on every read,
 * so later changes to either Date don't reach the stored value.
 */
using IKVM.Attributes;
using java.util;
namespace de.cyteren.com.rpc.xmlrpc.types
{
	public class XmlRpcDateTime : java.lang.Object, XmlRpcType
	{
		private Date _value;

		[LineNumberTable(new byte[] { 159, 166, 104, 113 })]
		public XmlRpcDateTime(Date value)
		{
			_value = (Date)value.clone();
		}

		[LineNumberTable(29)]
		public virtual Date getValue()
		{
			return (Date)_value.clone();
		}

		[Signature("()Ljava/lang/Class<*>;")]
		public virtual global::java.lang.Class getJavaType()
		{
			return null;
		}
	}
}
