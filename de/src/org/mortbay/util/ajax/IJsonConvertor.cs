/*
 * Converts objects in both directions: writing a given object through an IJsonWriter, and building
 * an object from a java.util.Map.
 */
using global::System;

namespace org.mortbay.util.ajax
{
	[global::IKVM.Attributes.SourceFileAttribute("JSON.java")]
	public interface IJsonConvertor
	{
		void toJSON(object obj, global::org.mortbay.util.ajax.IJsonWriter jsono);
		object fromJSON(global::java.util.Map m);
	}

}
