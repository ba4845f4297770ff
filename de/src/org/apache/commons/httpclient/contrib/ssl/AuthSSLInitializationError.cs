/*
 * An Error, not an exception, raised when the socket factory cannot build its SSL context. It has
 * a message constructor, an empty constructor and a serialization constructor.
 */
using System;
using System.Runtime.Serialization;
using java.net;

namespace org.apache.commons.httpclient.contrib.ssl
{
	[Serializable]
	public class AuthSSLInitializationError : java.lang.Error
	{
		public AuthSSLInitializationError(string message) : base(message)
		{
		}

		public AuthSSLInitializationError()
		{
		}

		protected AuthSSLInitializationError(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
