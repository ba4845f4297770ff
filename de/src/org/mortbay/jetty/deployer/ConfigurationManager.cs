/*
 * Exposes a single accessor that returns a java.util.Map of properties to callers.
 */
namespace org.mortbay.jetty.deployer
{
	public interface ConfigurationManager
	{
		global::java.util.Map getProperties();
	}
}
