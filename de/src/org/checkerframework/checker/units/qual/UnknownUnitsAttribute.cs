/*
 * Exposes the UnknownUnits annotation as a sealed .NET attribute with no elements.
 */
using System;
using System.Runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace org.checkerframework.checker.units.qual
{
	[Modifiers(Modifiers.Final)]
	[ImplementsAttribute(new string[]{"org.checkerframework.checker.units.qual.UnknownUnits"})]
	[global::System.AttributeUsage(0)]
	public sealed class UnknownUnitsAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.units.qual.UnknownUnits
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public UnknownUnitsAttribute(object[] a) : this()     { base.setDefinition(a); }
		public UnknownUnitsAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.units.qual.UnknownUnits>.Value) { }
	}
}
