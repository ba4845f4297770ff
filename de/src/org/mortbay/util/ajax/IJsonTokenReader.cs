/*
 * Defines character-level input for JSON parsing: checking for more input, reading or peeking one
 * char, and a scratch buffer.
 */
using global::System;

namespace org.mortbay.util.ajax
{
	[global::IKVM.Attributes.SourceFileAttribute("JSON.java")]
	public interface IJsonTokenReader
	{
		bool hasNext();
		char next();
		char peek();
		char[] scratchBuffer();
	}
}
