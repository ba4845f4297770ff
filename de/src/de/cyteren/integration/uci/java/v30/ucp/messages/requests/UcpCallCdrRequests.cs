/*
 * Declares the "ucp.v30.requests.callcdr" service name and attributes without any request methods,
 * so the interface carries only its name.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{
    #region Interface

    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.requests.callcdr")]
    [UciServiceAttribute("ucp.v30.requests.callcdr")]
    public interface UcpCallCdrRequests
    {
        public const string SERVICE_NAME = "ucp.v30.requests.callcdr";
    }

    #endregion Interface
}
