/*
 * Declares two request methods of the "ucp.v30.requests.account" service, each declaring
 * UciException: one maps a login string to an avatar image hash string, and the other takes no
 * argument and returns a boolean.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{
    #region Interface

    [UciServiceAttribute("ucp.v30.requests.account")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.requests.account")]
    public interface UcpAccountRequests
    {
        public const string SERVICE_NAME = "ucp.v30.requests.account";

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        string getAvatarImageHashByLogin(string login);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        bool getPasswordChangeRequired();
    }

    #endregion Interface
}
