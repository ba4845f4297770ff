/*
 * Declares one lookup that turns a string into a Resource object.
 */
namespace org.mortbay.resource
{
	public interface ResourceFactory
	{
		global::org.mortbay.resource.Resource getResource(string str);
	}
}
