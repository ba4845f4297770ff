/*
 * Exposes the Checker Framework InheritedAnnotation meta-annotation as a .NET attribute allowed
 * only on interfaces, which is how annotation types are declared here. EnsuresQualifierIf in this
 * namespace carries it. It has no elements.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;

namespace org.checkerframework.framework.qual
{
	[Modifiers(Modifiers.Final)]
	[global::System.AttributeUsage(AttributeTargets.Interface)]
	[Implements(new string[] { "org.checkerframework.framework.qual.InheritedAnnotation" })]
	public sealed class InheritedAnnotationAttribute : AnnotationAttributeBase, InheritedAnnotation
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public InheritedAnnotationAttribute(object[] args)
			: this()
		{
			setDefinition(args);
		}

		public InheritedAnnotationAttribute()
			: base(ClassLiteral<InheritedAnnotation>.Value)
		{
		}
	}
}
