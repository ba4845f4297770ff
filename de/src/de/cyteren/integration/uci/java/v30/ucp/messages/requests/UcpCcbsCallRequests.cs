/*
 * Declares the "ucp.v30.requests.ccbscall" requests, each declaring UciException: requesting CCBS
 * for a number with a boolean result, removing an available CCBS by its id, reading a typed
 * account state, and listing all CCBS calls.
 */
namespace de.cyteren.integration.uci.java.v30.ucp.messages.requests
{
    #region Interface

    [UciServiceAttribute("ucp.v30.requests.ccbscall")]
    [de.cyteren.com.rpc.annotation.RpcInterfaceAttribute("ucp.v30.requests.ccbscall")]
    public interface UcpCcbsCallRequests
    {
        public const string SERVICE_NAME = "ucp.v30.requests.ccbscall";

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        void removeAvailableCcbs(string ccbsId);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        bool ccbs(string number);

        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        de.cyteren.integration.uci.java.v30.values.CcbsAccountState getCcbsAccountState();

        /// <summary>
        /// The signature attribute records the list elements as typed CcbsCall objects rather than
        /// maps.
        /// </summary>
        [IKVM.Attributes.ThrowsAttribute(new string[] { "de.cyteren.integration.uci.java.v30.exceptions.UciException" })]
        [IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lde/cyteren/integration/uci/java/v30/types/CcbsCall;>;")]
        global::java.util.List getAllCcbsCalls();
    }

    #endregion Interface
}
