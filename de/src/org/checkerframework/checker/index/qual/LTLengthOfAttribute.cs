/*
 * Carries the Java annotation LTLengthOf as a .NET attribute with two string-array elements, kept
 * in AnnotationAttributeBase under the keys "value" and "offset". The parameterless constructor is
 * private, so an instance comes either from a definition array or from the value constructor. With
 * the value constructor, offset can then be set through the write-only property, and both elements
 * are read back through the interface methods.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.checker.index.qual
{
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.checker.index.qual.LTLengthOf" }), System.AttributeUsage((System.AttributeTargets)0)]
	public sealed class LTLengthOfAttribute : AnnotationAttributeBase, LTLengthOf
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public LTLengthOfAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		private LTLengthOfAttribute()
			: base((Class)IKVM.Runtime.ClassLiteral<org.checkerframework.checker.index.qual.LTLengthOf>.Value)
		{
		}

		[HideFromJava]
		public LTLengthOfAttribute(string[] value)
			: this()
		{
			base.setValue("value", (object)value);
		}

		string[] org.checkerframework.checker.index.qual.LTLengthOf.value()
		{
			return (string[])base.getValue("value");
		}

		string[] org.checkerframework.checker.index.qual.LTLengthOf.offset()
		{
			return (string[])base.getValue("offset");
		}

		[HideFromJava]
		public string[] offset
		{
		[HideFromJava]
			set
			{
				base.setValue("offset", (object)value);
			}
		}
	}
}
