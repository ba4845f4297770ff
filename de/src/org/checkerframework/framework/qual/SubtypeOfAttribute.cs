/*
 * Exposes the Checker Framework SubtypeOf meta-annotation for interfaces. Its single element,
 * value, lists the qualifier types that the annotated qualifier is a subtype of.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;

namespace org.checkerframework.framework.qual
{
	[Modifiers(Modifiers.Final)]
	[global::System.AttributeUsage(AttributeTargets.Interface)]
	[Implements(new string[] { "org.checkerframework.framework.qual.SubtypeOf" })]
	public sealed class SubtypeOfAttribute : AnnotationAttributeBase, SubtypeOf
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SubtypeOfAttribute(object[] args)
			: this()
		{
			setDefinition(args);
		}

		// Private, so .NET users go through either the raw-array constructor or the Type[]
		// constructor.
		private SubtypeOfAttribute()
			: base(ClassLiteral<SubtypeOf>.Value)
		{
		}

		[HideFromJava]
		public SubtypeOfAttribute(global::System.Type[] value)
			: this()
		{
			// Stored under "value"; SubtypeOf.value returns whatever sits under that key, cast to
			// java.lang.Class[].
			setValue("value", value);
		}

		java.lang.Class[] SubtypeOf.value()
		{
			return (java.lang.Class[])getValue("value");
		}
	}
}
