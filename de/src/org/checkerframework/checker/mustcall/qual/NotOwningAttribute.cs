/*
 * Marks methods, fields and parameters with an element-free annotation through a sealed .NET
 * attribute that implements the Java interface.
 */
using System;

namespace org.checkerframework.checker.mustcall.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.mustcall.qual.NotOwning" }), global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Field | global::System.AttributeTargets.Parameter)]
	public sealed class NotOwningAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.mustcall.qual.NotOwning
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public NotOwningAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		// Public, so C# can write the attribute bare; the object[] overload reaches this
		// constructor first via this().
		public NotOwningAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.mustcall.qual.NotOwning>.Value)
		{
		}
	}
}
