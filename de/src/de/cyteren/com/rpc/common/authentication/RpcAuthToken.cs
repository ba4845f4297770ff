using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.common.authentication
{
	// This class is a .NET compatible description of the Java RpcAuthToken interface
	public interface RpcAuthToken
	{
		// A marker for the login data of a caller. A client turns it into a transport token
		// through a registered RpcAuthTokenConverter, and a server turns the caller's transport
		// token back into one and keeps it in RpcAuth for the call.
	}
}
