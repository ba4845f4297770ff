/*
 * Keeps the current call's auth token in a thread-local, so code on the thread that set it can
 * read it without passing it along. removeCurrentAuthToken clears the token for the current
 * thread.
 */
namespace de.cyteren.com.rpc.common.authentication
{
    using java.lang;

public class RpcAuth : Object
{
    private static ThreadLocal authTokenPerThread = new ThreadLocal();

    public static void setCurrentAuthToken(RpcAuthToken authToken)
    {
        authTokenPerThread.set(authToken);
    }

    public static void removeCurrentAuthToken()
    {
        authTokenPerThread.remove();
    }

    public RpcAuth()
    {
    }

    public static RpcAuthToken getCurrentAuthToken()
    {
        // Throws IllegalStateException when no token was set on this thread, first removing the
        // empty thread-local entry.
        RpcAuthToken rpcAuthToken = (RpcAuthToken) authTokenPerThread.get();
        if (rpcAuthToken == null)
        {
            authTokenPerThread.remove();
            string message = "Authentication information is not available for current execution.";
            throw new IllegalStateException(message);
        }
        return rpcAuthToken;
    }
}
}
