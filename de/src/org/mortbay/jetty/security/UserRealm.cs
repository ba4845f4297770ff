/*
 * Describes a realm that authenticates a user by name and credential, resolves principals by name,
 * checks role membership, and ends a principal's association or session.
 */
namespace org.mortbay.jetty.security
{
	public interface UserRealm
	{
		global::java.security.Principal authenticate(string str, object obj, object r);
		string getName();
		void disassociate(global::java.security.Principal p);
		bool isUserInRole(global::java.security.Principal p, string str);
		global::java.security.Principal getPrincipal(string str);
		/// <summary>
		/// The bool result lets callers check whether an existing principal is still accepted.
		/// </summary>
		bool reauthenticate(global::java.security.Principal p);
		/// <summary>
		/// pushRole and popRole each return a Principal instead of changing the argument in place.
		/// </summary>
		global::java.security.Principal pushRole(global::java.security.Principal p, string str);
		global::java.security.Principal popRole(global::java.security.Principal p);
		void logout(global::java.security.Principal p);
	}
}
