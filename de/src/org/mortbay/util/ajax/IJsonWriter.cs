/*
 * Defines the sink that JSON convertors write to: a class marker, a bare value, and named values
 * that are objects, doubles, longs or booleans.
 */
using global::System;

namespace org.mortbay.util.ajax
{
	[global::IKVM.Attributes.SourceFileAttribute("JSON.java")]
	public interface IJsonWriter
	{
		void addClass(global::java.lang.Class c);
		void add(object obj);
		void add(string str, object obj);
		/// <summary>
		/// Typed overloads let primitive values be passed without boxing them to object.
		/// </summary>
		void add(string str, double d);
		void add(string str, long l);
		void add(string str, bool b);
	}
}
