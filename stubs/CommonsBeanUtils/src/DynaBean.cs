// Stand-in for Apache Commons BeanUtils (org.apache.commons.beanutils): DynaBean and BaseDynaBeanMapDecorator.
namespace org.apache.commons.beanutils
{
	/// <summary>A bean whose properties are named at run time.</summary>
	public interface DynaBean
	{
	}

	/// <summary>The base of the decorators that show a DynaBean as a map of its properties.</summary>
	public abstract class BaseDynaBeanMapDecorator : java.lang.Object
	{
		private readonly DynaBean dynaBean;

		protected BaseDynaBeanMapDecorator(DynaBean dynaBean)
		{
			this.dynaBean = dynaBean ?? throw new java.lang.IllegalArgumentException("DynaBean is null");
		}

		public DynaBean getDynaBean() => dynaBean;
	}
}
