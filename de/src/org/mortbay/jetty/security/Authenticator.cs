/*
 * Defines a serializable authentication strategy that checks two request objects against a
 * UserRealm, returns a Principal, and names its method.
 */
namespace org.mortbay.jetty.security
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.io.Serializable" })]
	public interface Authenticator : global::java.io.Serializable.__Interface
	{
		// The attribute records java.io.IOException as a checked exception that authenticate may
		// throw.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.io.IOException" })]
		global::java.security.Principal authenticate(global::org.mortbay.jetty.security.UserRealm ur, string str, object r1, object r2);

		string getAuthMethod();
	}
}
