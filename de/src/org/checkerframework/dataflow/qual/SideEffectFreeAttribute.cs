/*
 * Wraps the element-less Java annotation SideEffectFree as a .NET attribute that may be placed on
 * constructors and methods. The base is bound to the annotation's Class before any definition
 * array is applied.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.dataflow.qual
{
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.dataflow.qual.SideEffectFree" }), System.AttributeUsage(System.AttributeTargets.Constructor | System.AttributeTargets.Method)]
	public sealed class SideEffectFreeAttribute : AnnotationAttributeBase, SideEffectFree
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SideEffectFreeAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public SideEffectFreeAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.dataflow.qual.SideEffectFree>.Value)
		{
		}
	}
}
