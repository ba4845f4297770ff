/*
 * Defines a serializable unit that prepares a WebAppContext. It is bound to its context with
 * setWebAppContext, then takes part in configuring the class loader, the defaults and the web
 * application, and later in undoing that setup.
 */
using global::System;

namespace org.mortbay.jetty.webapp
{

	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.io.Serializable" })]
	public interface Configuration : global::java.io.Serializable.__Interface
	{

		// The context set here is the one that getWebAppContext hands back.
		void setWebAppContext(global::org.mortbay.jetty.webapp.WebAppContext wac);

		global::org.mortbay.jetty.webapp.WebAppContext getWebAppContext();

		// Each of the four configure and deconfigure steps may throw java.lang.Exception, as its
		// attribute records, so callers have to handle a failing configuration.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.lang.Exception" })]
		void configureClassLoader();

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.lang.Exception" })]
		void configureDefaults();

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.lang.Exception" })]
		void configureWebApp();

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.lang.Exception" })]
		void deconfigureWebApp();

	}
}
