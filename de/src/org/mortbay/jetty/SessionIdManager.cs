/*
 * Specifies a lifecycle component that issues new session identifiers, checks whether one is in
 * use, and derives cluster and node forms of an identifier. Session objects are registered and
 * unregistered through the add and remove methods.
 */
namespace org.mortbay.jetty
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.mortbay.component.LifeCycle" })]
	public interface SessionIdManager : global::org.mortbay.component.LifeCycle
	{
		string getClusterId(string str);
		void addSession(object hs);
		void removeSession(object hs);
		void invalidateAll(string str);
		bool idInUse(string str);
		string newSessionId(object hsr, long l);
		string getWorkerName();
		string getNodeId(string str, object hsr);
	}
}
