/*
 * Stores a bool element, result, and a string-array element, expression, for an annotation on
 * methods and constructors; the typed constructor writes both by key and the explicit readers
 * fetch them with the same keys.
 */
using System;

namespace org.checkerframework.checker.@lock.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.lock.qual.EnsuresLockHeldIf" }), global::System.AttributeUsage(global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method)]
	public sealed class EnsuresLockHeldIfAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.@lock.qual.EnsuresLockHeldIf
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public EnsuresLockHeldIfAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		private EnsuresLockHeldIfAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.@lock.qual.EnsuresLockHeldIf>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public EnsuresLockHeldIfAttribute(bool result, string[] expression) : this()
		{
			// For [EnsuresLockHeldIf(true, new[] { "x" })], true goes under "result" and the array
			// under "expression", the keys result() and expression() read.
			setValue("result", result);
			setValue("expression", expression);
		}

		bool global::org.checkerframework.checker.@lock.qual.EnsuresLockHeldIf.result()
		{
			return getBooleanValue("result");
		}

		string[] global::org.checkerframework.checker.@lock.qual.EnsuresLockHeldIf.expression()
		{
			// A stored value that is not a string array throws InvalidCastException.
			return (string[]) getValue("expression");
		}
	}
}
