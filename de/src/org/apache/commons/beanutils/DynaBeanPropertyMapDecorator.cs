/*
 * Exposes a DynaBean as a map keyed by property names, passing each property name through
 * unchanged as its key.
 */
namespace org.apache.commons.beanutils
{
	public class DynaBeanPropertyMapDecorator : BaseDynaBeanMapDecorator
	{
		
		protected internal virtual string convertKey(string propertyName)
		{
			return propertyName;
		}
		
		public DynaBeanPropertyMapDecorator(global::org.apache.commons.beanutils.DynaBean dynaBean) : base(dynaBean)
		{
		}
		
		protected internal virtual object convertKeyToObject(string propertyName)
		{
			return convertKey(propertyName);
		}
	}
}
