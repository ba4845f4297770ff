/*
 * Declares storage for single sign-on credentials: reading them from two objects, recording a
 * principal with its credential, and clearing them by a string key.
 */
namespace org.mortbay.jetty.security
{
	public interface SSORealm
	{
		global::org.mortbay.jetty.security.Credential getSingleSignOn(object r1, object r2);
		void setSingleSignOn(object r1, object r2, global::java.security.Principal p, global::org.mortbay.jetty.security.Credential c);
		void clearSingleSignOn(string str);
	}
}
