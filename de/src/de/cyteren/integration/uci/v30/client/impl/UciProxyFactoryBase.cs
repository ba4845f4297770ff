/*
 * Keeps a transport factory and uses it to build a transport for a given login and password.
 * Subclasses pick, through the protected constructors, where the factory's configuration comes
 * from: a default properties file name, a given file name or File, a map of string properties, or
 * a ready-made factory. Configuration is read once, while constructing, and a failure there
 * surfaces as the declared configuration exception. createUcpTransport checks the credentials and
 * then hands them to the stored factory.
 */
#pragma warning disable 1591

using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;

namespace de.cyteren.integration.uci.v30.client.impl
{
	public class UciProxyFactoryBase : Object
	{
		/// <summary>
		/// Passed to the factory by the no-argument constructor; how the name is located is decided
		/// inside createFromPropertiesFile.
		/// </summary>
		private const string DEFAULT_PROPERTIES_FILENAME = "uci-proxy.properties";
		/// <summary>
		/// Set by every constructor; only the constructor taking a ready factory null-checks it,
		/// the others rely on the factory methods.
		/// </summary>
		private de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory ucpTransportFactory;

		[LineNumberTable(new byte[] { 159, 185, 104, 112 })]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException" })]
		protected internal UciProxyFactoryBase()
		{
			ucpTransportFactory = de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory.createFromPropertiesFile(DEFAULT_PROPERTIES_FILENAME);
		}

		[LineNumberTable(new byte[] { 13, 104, 108 })]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException" })]
		protected internal UciProxyFactoryBase(string filename)
		{
			ucpTransportFactory = de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory.createFromPropertiesFile(filename);
		}

		[LineNumberTable(new byte[] { 33, 104, 108 })]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException" })]
		protected internal UciProxyFactoryBase(File file)
		{
			ucpTransportFactory = de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory.createFromPropertiesFile(file);
		}

		[LineNumberTable(new byte[] { 54, 104, 108 })]
		[Throws(new string[] { "de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException" })]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)V")]
		protected internal UciProxyFactoryBase(Map properties)
		{
			ucpTransportFactory = de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory.createFromPropertiesMap(properties);
		}

		[LineNumberTable(new byte[] { 70, 104, 114, 103 })]
		protected internal UciProxyFactoryBase(de.cyteren.integration.uci.v30.client.transport.UcpTransportFactory ucpTransportFactory)
		{
			org.apache.commons.lang3.Validate.notNull((object)ucpTransportFactory, "ucpTransportFactory=null", new object[0]);
			this.ucpTransportFactory = ucpTransportFactory;
		}

		/// <summary>
		/// loginId must be non-null and non-empty, while password need only be non-null, so an
		/// empty password passes. For example ("", "x") throws before the factory is reached, while
		/// ("user", "") goes through to createUcpTransport.
		/// </summary>
		[LineNumberTable(new byte[] { 88, 127, 16, 146 })]
		protected internal virtual de.cyteren.integration.uci.v30.client.transport.UcpTransport createUcpTransport(string loginId, string password)
		{
			org.apache.commons.lang3.Validate.notEmpty(CharSequence.Cast(loginId), "loginId=empty", new object[0]);
			org.apache.commons.lang3.Validate.notNull((object)password, "password=null", new object[0]);
			return ucpTransportFactory.createUcpTransport(loginId, password);
		}
	}
}
