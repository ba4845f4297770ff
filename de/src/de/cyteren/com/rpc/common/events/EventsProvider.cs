using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.common.events
{
	// This class is a .NET compatible description of the Java EventsProvider generic interface
	[global::IKVM.Attributes.Signature("<EventsInterface:Ljava/lang/Object;>Ljava/lang/Object;")]
	public interface EventsProvider
	{
		/// <summary>
		/// The object passed must implement the provider's events interface. Unsubscribing takes
		/// the same instance that was subscribed.
		/// </summary>
		[global::IKVM.Attributes.Signature("(TEventsInterface;)V")]
		void subscribeEvents(object obj);

		[global::IKVM.Attributes.Signature("(TEventsInterface;)V")]
		void unsubscribeEvents(object obj);
	}
}
