using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.common
{
	// This class is a .NET compatible description of the Java RequestProcessor generic interface
	[global::IKVM.Attributes.Signature("<Request:Lde/cyteren/com/rpc/common/RpcRequest<*>;>Ljava/lang/Object;")]
	public interface RequestProcessor
	{
		/// <summary>
		/// The type parameter is a RpcRequest of any payload type. Failures surface as
		/// RpcException.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[global::IKVM.Attributes.Signature("(TRequest;)V")]
		void processRequest(global::de.cyteren.com.rpc.common.RpcRequest rr);
	}
}
