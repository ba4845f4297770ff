/*
 * Exposes the Java annotation UnderInitialization as a .NET attribute with one element, "value".
 * The .NET-facing constructor sets it from a System.Type, and the interface method reads it back
 * as a java.lang.Class.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.checker.initialization.qual
{
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.checker.initialization.qual.UnderInitialization" }), System.AttributeUsage((System.AttributeTargets)0)]
	public sealed class UnderInitializationAttribute : AnnotationAttributeBase, UnderInitialization
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UnderInitializationAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public UnderInitializationAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.checker.initialization.qual.UnderInitialization>.Value)
		{
		}

		[HideFromJava]
		public UnderInitializationAttribute(global::System.Type value)
			: this()
		{
			// Chains to this() first, so the base already knows the annotation type before the
			// element is recorded.
			base.setValue("value", (object)value);
		}

		java.lang.Class org.checkerframework.checker.initialization.qual.UnderInitialization.value()
		{
			return (java.lang.Class)base.getValue("value");
		}
	}
}
