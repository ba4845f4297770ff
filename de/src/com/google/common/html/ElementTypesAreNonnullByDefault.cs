/*
 * Makes the Java annotation ElementTypesAreNonnullByDefault usable as an internal .NET attribute
 * on classes, structs, enums, interfaces and delegates. It declares no elements, so an instance
 * carries only the annotation type that it passes to its base.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace com.google.common.html
{
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "com.google.common.html.ElementTypesAreNonnullByDefault" })]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	internal sealed class ElementTypesAreNonnullByDefaultAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::com.google.common.html.ElementTypesAreNonnullByDefault
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ElementTypesAreNonnullByDefaultAttribute(object[] a) : this()
		{
			// Hands the raw definition array to the base, which fills the annotation in from it.
			setDefinition(a);
		}
		public ElementTypesAreNonnullByDefaultAttribute() : base(ClassLiteral<ElementTypesAreNonnullByDefault>.Value)
		{
		}
	} /* class ElementTypesAreNonnullByDefault */
}
