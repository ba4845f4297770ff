/*
 * Turns an element-free annotation into a sealed .NET attribute with no accessors; it still
 * implements the Java interface.
 */
using System;

namespace org.checkerframework.checker.propkey.qual
{
	/// <summary>
	/// An empty target mask: C# source cannot attach this attribute to any declaration.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.propkey.qual.UnknownPropertyKey" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class UnknownPropertyKeyAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.propkey.qual.UnknownPropertyKey
	{
		// Hidden from editor completion; it takes the raw definition array rather than typed
		// arguments.
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public UnknownPropertyKeyAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		public UnknownPropertyKeyAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.propkey.qual.UnknownPropertyKey>.Value)
		{
		}
	}
}
