/*
 * Declares a single setter that passes a boolean shutdown setting to whatever object implements
 * it.
 */
namespace org.mortbay.jetty
{
	[global::IKVM.Attributes.SourceFileAttribute("Server.java")]
	public interface IServerShutdown
	{
		void setShutdown(bool b);
	}
}
