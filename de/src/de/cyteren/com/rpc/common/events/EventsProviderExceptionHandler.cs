using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.common.events
{
	// This class is a .NET compatible description of the Java EventsProviderExceptionHandler generic interface
	[global::IKVM.Attributes.Signature("<EventsInterface:Ljava/lang/Object;>Ljava/lang/Object;")]
	public interface EventsProviderExceptionHandler
	{
		/// <summary>
		/// This receives the subscriber, the event method, its arguments and the failure, so one
		/// failing listener can be handled on its own.
		/// </summary>
		[global::IKVM.Attributes.Signature("(TEventsInterface;Ljava/lang/reflect/Method;[Ljava/lang/Object;Ljava/lang/Exception;)V")]
		void handleException(object obj, global::java.lang.reflect.Method m, global::System.Object[] objarr, global::java.lang.@Exception e);
	}
}
