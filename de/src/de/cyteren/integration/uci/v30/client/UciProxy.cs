using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.v30.client
{
	// This class is a .NET compatible description of the Java UciProxy interface
	[global::IKVM.Attributes.Implements(new string[] { "de.cyteren.integration.uci.v30.client.UciServiceRequests", "de.cyteren.integration.uci.v30.client.UciConnectionRequests" })]
	public interface UciProxy : global::de.cyteren.integration.uci.v30.client.UciServiceRequests, global::de.cyteren.integration.uci.v30.client.UciConnectionRequests
	{
		// What UciProxyFactory.createUciProxy hands out for one login: the connection to the UCP
		// server together with its request and event services.
	}
}
