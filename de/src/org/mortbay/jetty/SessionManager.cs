/*
 * Declares the contract for a session manager that also follows the LifeCycle interface. It looks
 * up and creates sessions, tracks their validity and access, and configures the session cookie,
 * URL parameter, domain, path and ages. It also holds the id manager and event listeners. Sessions
 * and requests are passed as plain object. The nested __Fields class, hidden from Java, repeats
 * the interface constants.
 */
namespace org.mortbay.jetty
{
	[global::IKVM.Attributes.Implements(new string[] {
		"org.mortbay.component.LifeCycle"
	})]
	public interface SessionManager : org.mortbay.component.LifeCycle
	{
		// Names of configuration properties paired with defaults: the cookie name JSESSIONID and
		// the URL parameter jsessionid.
		public const string __SessionCookieProperty = "org.mortbay.jetty.servlet.SessionCookie";
		public const string __DefaultSessionCookie = "JSESSIONID";
		public const string __SessionURLProperty = "org.mortbay.jetty.servlet.SessionURL";
		public const string __DefaultSessionURL = "jsessionid";
		public const string __SessionDomainProperty = "org.mortbay.jetty.servlet.SessionDomain";
		// No initializer appears here; __Fields copies this value when its static constructor
		// runs.
		public static readonly string __DefaultSessionDomain;
		public const string __SessionPathProperty = "org.mortbay.jetty.servlet.SessionPath";
		public const string __MaxAgeProperty = "org.mortbay.jetty.servlet.MaxAge";
		object getHttpSession(string str);

		object newHttpSession(object hsr);

		bool getSecureCookies();

		bool getHttpOnly();

		int getMaxInactiveInterval();

		void setMaxInactiveInterval(int i);

		void setSessionHandler(org.mortbay.jetty.servlet.SessionHandler sh);

		void addEventListener(java.util.EventListener el);

		void removeEventListener(java.util.EventListener el);

		void clearEventListeners();

		object getSessionCookie(object hs, string str, bool b);

		global::org.mortbay.jetty.SessionIdManager getIdManager();

		// Marked Obsolete; it returns the same SessionIdManager type as getIdManager.
		[global::System.Obsolete]
		global::org.mortbay.jetty.SessionIdManager getMetaManager();

		void setIdManager(global::org.mortbay.jetty.SessionIdManager sim);

		bool isValid(object hs);

		string getNodeId(object hs);

		string getClusterId(object hs);

		object access(object hs, bool b);

		void complete(object hs);

		void setSessionCookie(string str);

		string getSessionCookie();

		void setSessionURL(string str);

		string getSessionURL();

		string getSessionURLPrefix();

		void setSessionDomain(string str);

		string getSessionDomain();

		void setSessionPath(string str);

		string getSessionPath();

		void setMaxCookieAge(int i);

		int getMaxCookieAge();

		bool isUsingCookies();
		
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields
		{
			/// <summary>
			/// These literals duplicate the interface constants and must be changed together with
			/// them.
			/// </summary>
			public const string __SessionCookieProperty = "org.mortbay.jetty.servlet.SessionCookie";
			public const string __DefaultSessionCookie = "JSESSIONID";
			public const string __SessionURLProperty = "org.mortbay.jetty.servlet.SessionURL";
			public const string __DefaultSessionURL = "jsessionid";
			public const string __SessionDomainProperty = "org.mortbay.jetty.servlet.SessionDomain";
			public static readonly global::System.String __DefaultSessionDomain;
			public const string __SessionPathProperty = "org.mortbay.jetty.servlet.SessionPath";
			public const string __MaxAgeProperty = "org.mortbay.jetty.servlet.MaxAge";

			static __Fields()
			{
				// Read from the interface at __Fields' first use, so both fields hold the same
				// reference.
				__DefaultSessionDomain = global::org.mortbay.jetty.SessionManager.__DefaultSessionDomain;
			}
		}
	}
}
