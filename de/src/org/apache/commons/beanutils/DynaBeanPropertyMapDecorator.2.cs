using java.lang;
using java.util;
using System.Runtime.CompilerServices;

namespace org.apache.commons.beanutils
{
	/// <summary>
	/// Map view of a DynaBean in which every key is a property name.
	/// </summary>
	public class DynaBeanPropertyMapDecorator : BaseDynaBeanMapDecorator
	{
		public DynaBeanPropertyMapDecorator(DynaBean dynaBean) : base(dynaBean)
		{
		}

		/// <summary>
		/// Keys are the property names, unchanged.
		/// </summary>
		protected internal virtual string convertKey(string propertyName)
		{
			return propertyName;
		}
	}
}
