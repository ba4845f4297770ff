/*
 * Defines a scanner listener that receives the changed files together as one java.util.List in a
 * single call, instead of one call per file.
 */
using global::System;

namespace org.mortbay.util
{
	[global::IKVM.Attributes.SourceFileAttribute("Scanner.java")]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.mortbay.util.Scanner$Listener" })]
	public interface IScannerBatchListener : global::org.mortbay.util.IScannerListener
	{
		// The attribute records that filesChanged may throw java.lang.Exception.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.lang.Exception" })]
		void filesChanged(global::java.util.List l);
	}
}
