using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.integration.uci.v30.client
{
	// This class is a .NET compatible description of the Java UciServiceRequests interface
	public interface UciServiceRequests
	{
		/// <summary>
		/// Names of the event services that the UCP server offers.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		global::java.util.List getProvidedEvents();

		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		bool providesEvents(string serviceName);

		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)Z")]
		bool providesEvents(global::java.lang.Class serviceInterface);

		/// <summary>
		/// Registers the listener for the events of the service interface; false when the server
		/// does not offer them.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)Z")]
		bool subscribeEvents(object listener, global::java.lang.Class serviceInterface);

		/// <summary>
		/// Keeps the listener even while the server cannot be reached and subscribes it there
		/// once the connection is up.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		void subscribeEventsAsync(object listener, global::java.lang.Class serviceInterface);

		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		void unsubscibeEvents(object listener, global::java.lang.Class serviceInterface);

		/// <summary>
		/// Names of the request services that the UCP server offers.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		global::java.util.List getProvidedRequests();

		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		bool providesRequests(string serviceName);

		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)Z")]
		bool providesRequests(global::java.lang.Class serviceInterface);

		/// <summary>
		/// A proxy of the request service interface whose calls go to the UCP server.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
		[global::IKVM.Attributes.Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		object getRequests(global::java.lang.Class serviceInterface);
	}
}
