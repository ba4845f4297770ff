using System.Runtime.CompilerServices;

namespace org.apache.commons.beanutils
{
	public class DynaBeanPropertyMapDecorator : BaseDynaBeanMapDecorator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DynaBeanPropertyMapDecorator(DynaBean dynaBean) : base(dynaBean)
		{
		}

		/// <summary>
		/// Property names are used unchanged as map keys.
		/// </summary>
		protected internal virtual string convertKey(string propertyName)
		{
			return propertyName;
		}
	}
}
