/*
 * Lets .NET code put the Java annotation ElementTypesAreNonnullByDefault on a class, struct, enum,
 * interface or delegate. The annotation has no elements, so each constructor only tells the base
 * which annotation type it stands for.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;

namespace com.google.common.@base
{
	[global::System.AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[Implements(new string[] { "com.google.common.base.ElementTypesAreNonnullByDefault" })]
	internal sealed class ElementTypesAreNonnullByDefaultAttribute : AnnotationAttributeBase, ElementTypesAreNonnullByDefault
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ElementTypesAreNonnullByDefaultAttribute(object[] args)
			: this()
		{
			// Runs after the this() chain, so the base already holds the annotation's class
			// literal when the raw element array is applied.
			setDefinition(args);
		}

		public ElementTypesAreNonnullByDefaultAttribute()
			: base(ClassLiteral<ElementTypesAreNonnullByDefault>.Value)
		{
		}
	}
}
