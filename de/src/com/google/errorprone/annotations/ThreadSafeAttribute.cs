/*
 * Exposes an element-free annotation as a public sealed .NET attribute for classes, structs,
 * enums, interfaces and delegates; it also implements the Java interface, so one object serves as
 * either type.
 */
using System;

namespace com.google.errorprone.annotations
{
	/// <summary>
	/// Modifiers.Final marks the type final on the Java side, matching the sealed C# class.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "com.google.errorprone.annotations.ThreadSafe" }), global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	public sealed class ThreadSafeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::com.google.errorprone.annotations.ThreadSafe
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ThreadSafeAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		public ThreadSafeAttribute() : base(IKVM.Runtime.ClassLiteral<global::com.google.errorprone.annotations.ThreadSafe>.Value)
		{
		}
	}
}
