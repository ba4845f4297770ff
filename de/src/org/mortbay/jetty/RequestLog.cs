/*
 * Extends the component lifecycle with one method that takes two untyped objects for each entry to
 * be logged.
 */
namespace org.mortbay.jetty
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.mortbay.component.LifeCycle" })]
	public interface RequestLog : global::org.mortbay.component.LifeCycle
	{
		void log(object r1, object r2);
	}
}
