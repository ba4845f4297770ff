/*
 * Builds UCI proxies on top of the base factory's transport configuration. Each public static
 * method picks one configuration source and forwards it to the base through a private constructor:
 * the default properties file, a file name, a File, a property map, or a caller-supplied transport
 * factory. Instances can therefore only be obtained through these methods. createUciProxy then
 * wires a transport for the given credentials into a connection manager, a service-request facade
 * and the proxy facade.
 */
using System.Runtime.CompilerServices;
using com.google.common.@base;
using com.google.common.collect;
using de.cyteren.integration.uci.v30.client;
using de.cyteren.integration.uci.v30.client.impl;
using de.cyteren.integration.uci.v30.client.transport;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.v30.client
{
	public class UciProxyFactory : UciProxyFactoryBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 170, 104 })]
		private UciProxyFactory()
			: base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 174, 105 })]
		private UciProxyFactory(UcpTransportFactory ucpTransportFactory)
			: base(ucpTransportFactory)
		{
		}

		/// <summary>
		/// Lets callers skip property-based configuration by supplying the transport factory
		/// directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(59)]
		public static UciProxyFactory createWithTransportFactory(UcpTransportFactory ucpTransportFactory)
		{
			return new UciProxyFactory(ucpTransportFactory);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 178, 105 })]
		private UciProxyFactory(string filename)
			: base(filename)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(77)]
		public static UciProxyFactory createFromDefaultPropertiesFile()
		{
			return new UciProxyFactory();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(99)]
		public static UciProxyFactory createFromPropertiesFile(string filename)
		{
			return new UciProxyFactory(filename);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 182, 105 })]
		private UciProxyFactory(global::java.io.File file)
			: base(file)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(120)]
		public static UciProxyFactory createFromPropertiesFile(global::java.io.File file)
		{
			return new UciProxyFactory(file);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 186, 105 })]
		private UciProxyFactory(global::java.util.Map properties)
			: base(properties)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(142)]
		public static UciProxyFactory createFromPropertiesMap(global::java.util.Map properties)
		{
			return new UciProxyFactory(properties);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 110, 137, 103, 135 })]
		public virtual UciProxy createUciProxy(string loginId, string password)
		{
			// The base class builds the transport from its configuration and the given
			// credentials; nothing here opens it.
			UcpTransport ucpTransport = createUcpTransport(loginId, password);
			UcpConnectionManager ucpConnectionManager = new UcpConnectionManager(ucpTransport);
			// The same connection manager goes to both the request facade and the proxy facade, so
			// both act on one connection.
			UciServiceRequestsFacade uciServiceRequests = new UciServiceRequestsFacade(ucpConnectionManager);
			// Each call yields a new manager and facades around whatever transport the base
			// returned.
			return new UciProxyFacade(ucpConnectionManager, uciServiceRequests);
		}
	}
}
