/*
 * Declares one conversion from a java.lang.Number to some other value object.
 */
using global::System;

namespace org.mortbay.util.ajax
{
	[global::IKVM.Attributes.SourceFileAttribute("JSONPojoConvertor.java")]
	public interface IJsonValueConverter
	{
		object getActualValue(global::java.lang.Number n);
	}
}
