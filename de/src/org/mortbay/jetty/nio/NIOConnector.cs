/*
 * Declares one boolean query that tells callers whether direct buffers should be used.
 */
namespace org.mortbay.jetty.nio
{
	public interface NIOConnector
	{
		bool getUseDirectBuffers();
	}
}
