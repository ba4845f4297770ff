/*
 * Represents the Java BinaryNameWithoutPackage annotation as a sealed .NET attribute with no
 * elements. AttributeUsage is given 0, and each constructor only binds the instance to the
 * annotation type through the base.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace org.checkerframework.checker.signature.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.checkerframework.checker.signature.qual.BinaryNameWithoutPackage" })]
    [global::System.AttributeUsage(0)]
	public sealed class BinaryNameWithoutPackageAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.signature.qual.BinaryNameWithoutPackage
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public BinaryNameWithoutPackageAttribute(object[] a) : this()
		{
			// Lets the base read the annotation's contents from a raw definition array.
			setDefinition(a);
		}
		public BinaryNameWithoutPackageAttribute() : base(ClassLiteral<BinaryNameWithoutPackage>.Value)
		{
		}
	} /* annotation BinaryNameWithoutPackage */
}
