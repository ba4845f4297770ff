/*
 * Exposes the ForName annotation as a sealed .NET attribute with no elements, which AttributeUsage
 * allows only on methods.
 */
using System;
using System.Runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace org.checkerframework.common.reflection.qual
{
	[Modifiers(Modifiers.Final)]
	[ImplementsAttribute(new string[]{"org.checkerframework.common.reflection.qual.ForName"})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Method)]
	public sealed class ForNameAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.reflection.qual.ForName
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public ForNameAttribute(object[] a) : this()     { base.setDefinition(a); }
		// Public, so C# can place the attribute on a method with no arguments.
		public ForNameAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.common.reflection.qual.ForName>.Value) { }
	}
}
