/*
 * Represents the Java UnknownInitialization annotation as a .NET attribute with one class-valued
 * element, value. Its bare constructor is public, so the attribute can also be applied with no
 * arguments.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace org.checkerframework.checker.initialization.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.checkerframework.checker.initialization.qual.UnknownInitialization" })]
    [global::System.AttributeUsage(0)]
	public sealed class UnknownInitializationAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.initialization.qual.UnknownInitialization
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public UnknownInitializationAttribute(object[] a) : this()
		{
			setDefinition(a);
		}
		public UnknownInitializationAttribute() : base(ClassLiteral<UnknownInitialization>.Value)
		{
		}
		// Takes a System.Type from attribute syntax and stores it under the key "value".
		[global::IKVM.Attributes.HideFromJava]
		public UnknownInitializationAttribute(global::System.Type value) : this()
		{
			setValue("value", value);
		}
		// The Java accessor casts the stored entry to java.lang.Class rather than to System.Type.
		global::java.lang.Class UnknownInitialization.value()
		{
			return (global::java.lang.Class)getValue("value");
		}
	} /* annotation UnknownInitialization */
}
