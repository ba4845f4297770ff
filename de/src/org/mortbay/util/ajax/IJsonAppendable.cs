/*
 * Declares one method through which an object writes its own JSON into a StringBuffer.
 */
using global::System;

namespace org.mortbay.util.ajax
{
	[global::IKVM.Attributes.SourceFileAttribute("JSON.java")]
	public interface IJsonAppendable
	{
		void addJSON(global::java.lang.StringBuffer sb);
	}
}
