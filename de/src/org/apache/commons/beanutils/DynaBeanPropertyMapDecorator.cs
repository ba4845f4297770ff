namespace org.apache.commons.beanutils
{
	public class DynaBeanPropertyMapDecorator : BaseDynaBeanMapDecorator
	{
		
		/// <summary>
		/// Property names are used unchanged as map keys.
		/// </summary>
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
