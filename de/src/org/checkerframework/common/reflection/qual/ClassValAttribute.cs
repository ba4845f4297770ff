/*
 * Exposes the Java annotation ClassVal as a .NET attribute whose string-array element lives under
 * the key "value" in AnnotationAttributeBase.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.common.reflection.qual
{
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.common.reflection.qual.ClassVal" }), System.AttributeUsage((System.AttributeTargets)0)]
	public sealed class ClassValAttribute : AnnotationAttributeBase, ClassVal
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ClassValAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		// Kept private, so an instance comes only from a definition array or from the value
		// constructor, and the element is set in both cases.
		private ClassValAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.common.reflection.qual.ClassVal>.Value)
		{
		}

		[HideFromJava]
		public ClassValAttribute(string[] value)
			: this()
		{
			base.setValue("value", (object)value);
		}

		string[] org.checkerframework.common.reflection.qual.ClassVal.value()
		{
			return (string[])base.getValue("value");
		}
	}
}
