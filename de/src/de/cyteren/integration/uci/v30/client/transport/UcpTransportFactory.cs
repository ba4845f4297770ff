/*
 * Builds a UcpTransportFactory from configuration properties, read from a file, a classpath
 * resource or a ready map. Every file-based entry point funnels into
 * createFromPropertiesFileStream, which loads the stream into a Properties map and hands it to
 * createFromPropertiesMap. That method reads the configurator class name, has ConfigurationUtils
 * instantiate it as a Configurator, and lets it build the concrete factory from the same map.
 * Missing files, unreadable streams and unset or unloadable configurator classes are reported as
 * UciProxyConfigurationFailedException.
 */
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.util;
using org.apache.commons.lang3;
using de.cyteren.integration.uci.v30.client.utils;

namespace de.cyteren.integration.uci.v30.client.transport
{
	public abstract class UcpTransportFactory : global::java.lang.Object
	{
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
		})]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v30/client/transport/UcpTransportFactory;")]
		[LineNumberTable(new byte[]
		{
			125, 114, 113, 120, 208, 177, 137
		})]
		public static UcpTransportFactory createFromPropertiesMap(global::java.util.Map properties)
		{
			Validate.notNull(properties, "properties=null", new object[0]);
			var text = (string)properties.get("ucpTransportFactory.configuratorClass");

			// StringUtils.isEmpty rejects only null and the empty string; a whitespace-only value
			// passes here and fails later, when no class by that name can be loaded.
			if (StringUtils.isEmpty(global::java.lang.CharSequence.Cast(text)))
			{
				throw new UciProxyConfigurationFailedException("The configuration property ucpTransportFactory.configuratorClass is not set.");
			}

			var configurator =
				(Configurator)ConfigurationUtils.getInterfaceImplementationForClassName(text,
					ClassLiteral<Configurator>.Value);
			// The whole map, not just the class name, goes to the configurator, so it can read its
			// own settings from the same source.
			return configurator.configureFromMap(properties);
		}

		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
		})]
		[LineNumberTable(new byte[]
		{
			31, 107, 99, 176
		})]
		public static UcpTransportFactory createFromDefaultPropertiesFile()
		{
			// Looked up through the system class loader relative to its classpath root; a null
			// stream means the resource was not found there.
			var resourceAsStream = global::java.lang.ClassLoader.getSystemResourceAsStream("ucp-transport.properties");
			if (resourceAsStream != null)
			{
				return createFromPropertiesFileStream(resourceAsStream);
			}

			var text =
				"The default configuration file ucp-transport.properties could not be found in the classpath.";
			throw new UciProxyConfigurationFailedException(text);
		}

		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
		})]
		[LineNumberTable(new byte[]
		{
			58, 127, 16, 104
		})]
		public static UcpTransportFactory createFromPropertiesFile(string filename)
		{
			const string text2 = "filename=empty";
			Validate.notEmpty(global::java.lang.CharSequence.Cast(filename), text2, new object[0]);
			{
				var file = new File(filename);
				return createFromPropertiesFile(file);
			}
		}

		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
		})]
		[LineNumberTable(new byte[]
		{
			82, 178, 210, 226, 61, 97, 112, 154
		})]
		public static UcpTransportFactory createFromPropertiesFile(File file)
		{
			Validate.notNull(file, "file=null", new object[0]);
			FileInputStream fileInputStream;
			try
			{
				fileInputStream = new FileInputStream(file);
			}
			catch (global::java.io.FileNotFoundException)
			{
				// A missing or unopenable file becomes a configuration exception naming the
				// absolute path, so a relative name can be traced to the working directory it was
				// resolved against.
				var text = new global::java.lang.StringBuilder().append("Could not find properties file ")
					.append(file.getAbsolutePath()).toString();
				throw new UciProxyConfigurationFailedException(text);
			}

			return createFromPropertiesFileStream((InputStream)fileInputStream);
		}

		[LineNumberTable(new byte[]
		{
			96, 114, 134, 185, 2, 97, 145
		})]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
		})]
		private static UcpTransportFactory createFromPropertiesFileStream(InputStream inputStream)
		{
			Validate.notNull(inputStream, "inputStream=null", new object[0]);
			var properties = new Properties();
			try
			{
				properties.load(inputStream);
			}
			catch (global::java.io.IOException rootCauseThrowable)
			{
				var ex = ByteCodeHelper.MapException<global::java.io.IOException>(rootCauseThrowable,
					ByteCodeHelper.MapFlags.NoRemapping);
				const string message = "Could not load configuration properties from file.";
				throw new UciProxyConfigurationFailedException(message, ex);
			}
			finally
			{
				// Closing runs in finally whether loading succeeded or failed, and a failure while
				// closing is ignored so it cannot replace the load result or its exception.
				try
				{
					inputStream.close();
				}
				catch (global::java.io.IOException)
				{
				}
			}

			// Properties is itself a Map with string keys and values, so it can be passed on
			// directly and the string cast in createFromPropertiesMap holds.
			return createFromPropertiesMap(properties);
		}

		private const string DEFAULT_PROPERTIES_FILENAME = "ucp-transport.properties";

		public abstract UcpTransport createUcpTransport(string first, string second);

		[LineNumberTable(28)]
		public UcpTransportFactory()
		{
		}

		public interface Configurator
		{
			[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v30/client/transport/UcpTransportFactory;")]
			[Throws(new string[]
			{
				"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
			})]
			UcpTransportFactory configureFromMap(global::java.util.Map properties);
		}
	}
}
