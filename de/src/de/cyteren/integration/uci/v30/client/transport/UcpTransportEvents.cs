using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.v30.client.transport
{
	// This class is a .NET compatible description of the Java UcpTransportEvents interface
	public interface UcpTransportEvents
	{
		/// <summary>
		/// Sent when a call on a request proxy of the transport failed, with the request
		/// interface and method that were called.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Throwable;Ljava/lang/Class<*>;Ljava/lang/reflect/Method;)V")]
		void ucpRequestFailed(global::System.Exception exception, global::java.lang.Class requestsInterface, global::java.lang.reflect.Method method);
	}
}
