/*
 * Annotation interface that carries an RPC logging level, with DEBUG as its default constant.
 */
namespace de.cyteren.com.rpc.annotation
{
    public interface RpcLogging : java.lang.annotation.Annotation
    {
        RpcLoggingLevel value();

        public static class DefaultValues
        {
            public static readonly RpcLoggingLevel DEFAULT_LOG_LEVEL = RpcLoggingLevel.DEBUG;
        }
    }
}
