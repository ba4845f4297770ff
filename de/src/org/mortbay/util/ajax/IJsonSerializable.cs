/*
 * Lets an object write itself through an IJsonWriter and fill its own state from a java.util.Map.
 */
using global::System;

namespace org.mortbay.util.ajax
{
	[global::IKVM.Attributes.SourceFileAttribute("JSON.java")]
	public interface IJsonSerializable
	{
		void toJSON(global::org.mortbay.util.ajax.IJsonWriter jsono);
		void fromJSON(global::java.util.Map m);
	}
}
