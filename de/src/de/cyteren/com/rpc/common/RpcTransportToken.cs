using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.common
{
	// This class is a .NET compatible description of the Java RpcTransportToken interface
	public interface RpcTransportToken
	{
		/// <summary>
		/// This gives a string identifying the transport endpoint.
		/// </summary>
		string getIdentifierString();
	}
}
