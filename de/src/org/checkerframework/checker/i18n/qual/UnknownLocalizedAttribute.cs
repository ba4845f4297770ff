/*
 * Gives an element-free annotation a sealed .NET attribute form, also typed as its Java interface.
 */
using System;

namespace org.checkerframework.checker.i18n.qual
{
	/// <summary>
	/// No AttributeTargets bit is set in the zero mask, so the attribute cannot appear on any C#
	/// declaration.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.i18n.qual.UnknownLocalized" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class UnknownLocalizedAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.i18n.qual.UnknownLocalized
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public UnknownLocalizedAttribute(object[] a) : this()
		{
			// The array is applied only after this() has run the base constructor.
			setDefinition(a);
		}

		public UnknownLocalizedAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.i18n.qual.UnknownLocalized>.Value)
		{
		}
	}
}
