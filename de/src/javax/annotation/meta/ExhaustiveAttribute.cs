/*
 * Exposes the Java annotation javax.annotation.meta.Exhaustive as a sealed .NET attribute that has
 * no elements of its own.
 */
using System.Runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace javax.annotation.meta
{
	[Modifiers(Modifiers.Final)]
	[ImplementsAttribute(new string[]{"javax.annotation.meta.Exhaustive"})]
	public sealed class ExhaustiveAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::javax.annotation.meta.Exhaustive
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public ExhaustiveAttribute(object[] a) : this()     { base.setDefinition(a); }
		public ExhaustiveAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::javax.annotation.meta.Exhaustive>.Value) { }
	}
}
