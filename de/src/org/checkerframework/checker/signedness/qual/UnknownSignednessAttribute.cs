/*
 * Represents the element-less Java annotation UnknownSignedness as a .NET attribute. The
 * parameterless constructor binds the base to the annotation's Class, and the object-array
 * constructor calls it before applying a definition.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.checker.signedness.qual
{
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.checker.signedness.qual.UnknownSignedness" }), System.AttributeUsage((System.AttributeTargets)0)]
	public sealed class UnknownSignednessAttribute : AnnotationAttributeBase, UnknownSignedness
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UnknownSignednessAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public UnknownSignednessAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.checker.signedness.qual.UnknownSignedness>.Value)
		{
		}
	}
}
