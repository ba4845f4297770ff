/*
 * Wraps the Java annotation InitializedFieldsBottom, which declares no elements, as a .NET
 * attribute. The base is bound to that annotation's Class before a definition array, if any, is
 * applied.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.common.initializedfields.qual
{
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.common.initializedfields.qual.InitializedFieldsBottom" }), System.AttributeUsage((System.AttributeTargets)0)]
	public sealed class InitializedFieldsBottomAttribute : AnnotationAttributeBase, InitializedFieldsBottom
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public InitializedFieldsBottomAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public InitializedFieldsBottomAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.common.initializedfields.qual.InitializedFieldsBottom>.Value)
		{
		}
	}
}
