/*
 * Expresses an element-free annotation as a sealed .NET attribute that also implements its Java
 * interface, so it can be read through either type.
 */
using System;

namespace org.checkerframework.checker.signature.qual
{
	/// <summary>
	/// ValidOn is zero, a value naming no target, so no C# declaration accepts it.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.signature.qual.IdentifierOrPrimitiveType" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class IdentifierOrPrimitiveTypeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.signature.qual.IdentifierOrPrimitiveType
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public IdentifierOrPrimitiveTypeAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		// Both constructors end here with the annotation's class literal.
		public IdentifierOrPrimitiveTypeAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.signature.qual.IdentifierOrPrimitiveType>.Value)
		{
		}
	}
}
