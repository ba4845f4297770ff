/*
 * Defines a scanner listener that is told about one file at a time, with separate callbacks for a
 * changed, an added and a removed file. Each file is identified by a string.
 */
using global::System;

namespace org.mortbay.util
{
	[global::IKVM.Attributes.SourceFileAttribute("Scanner.java")]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.mortbay.util.Scanner$Listener" })]
	public interface IScannerFileListener : global::org.mortbay.util.IScannerListener
	{
		// Each of the three callbacks may throw java.lang.Exception, as its attribute records, so
		// the caller has to be ready for a listener that fails.
		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.lang.Exception" })]
		void fileChanged(string str);

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.lang.Exception" })]
		void fileAdded(string str);

		[global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.lang.Exception" })]
		void fileRemoved(string str);
	}
}
