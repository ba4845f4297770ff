/*
 * Checked Java-style exception raised when a UCI proxy's configuration cannot be set up. It
 * carries a message and optionally the underlying cause.
 */
using System;
using System.Runtime.CompilerServices;
using com.google.common.@base;
using com.google.common.collect;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.integration.uci.v30.client
{
	[Serializable]
	public class UciProxyConfigurationFailedException : global::java.lang.Exception
	{
		/// <summary>
		/// Holds the Java serialization version of this class at a fixed value.
		/// </summary>
		private const long serialVersionUID = 1L;

		[LineNumberTable(new byte[] { 159, 169, 105 })]
		public UciProxyConfigurationFailedException(string message)
			: base(message)
		{
		}

		[LineNumberTable(new byte[] { 159, 182, 106 })]
		public UciProxyConfigurationFailedException(string message, Exception cause)
			: base(message, cause)
		{
		}

		/// <summary>
		/// Restores an instance during .NET runtime serialization; HideFromJava keeps this
		/// constructor off the Java-visible side.
		/// </summary>
		[HideFromJava]
		protected UciProxyConfigurationFailedException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
