using de.cyteren.integration.uci.v30.client;

namespace SolvaRia.CallControl.java.uci.client;

/// <summary>
/// Error codes of a failed UCI connection as UciConnectionStateEvent carries them: 5 and 401 tell
/// that the account data were refused, 502 and 504 that the server could not be reached.
/// </summary>
public static class UciConnectionErrorCodes
{
    public const int LoginFailed = 5;
    public const int Unauthorized = 401;
    public const int BadGateway = 502;
    public const int GatewayTimeout = 504;

    /// <summary>
    /// Maps a code of UcpConnectionFailedException; codes without a counterpart stay as they are.
    /// </summary>
    public static int FromUcpConnectionFailedCode(int code)
    {
        return code switch
        {
            UcpConnectionFailedException.Codes.LOGIN_FAILED => LoginFailed,
            UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED => Unauthorized,
            UcpConnectionFailedException.Codes.UNKNOWN_HOST => GatewayTimeout,
            UcpConnectionFailedException.Codes.TRANSPORT_FAILURE or UcpConnectionFailedException.Codes.NO_UCP_SERVER => BadGateway,
            _ => code
        };
    }
}
