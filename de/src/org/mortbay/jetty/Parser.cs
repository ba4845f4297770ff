/*
 * Defines the contract for an incremental parser that is reset, fed from the input currently
 * available, and polled for whether it is complete, idle or has more buffered data.
 */
namespace org.mortbay.jetty
{
	public interface Parser
	{
		void reset(bool b);

		bool isComplete();

		/// <summary>
		/// The attribute marks java.io.IOException as a checked exception that parseAvailable may
		/// throw.
		/// </summary>
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.io.IOException" })]
		long parseAvailable();

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.io.IOException" })]
		bool isMoreInBuffer();

		bool isIdle();
	}
}
