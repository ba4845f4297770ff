/*
 * Stores one string-array element, value, for an annotation on methods and constructors; C# code
 * writes it through the typed constructor and the explicit value() reads it back under the same
 * key.
 */
using System;

namespace org.checkerframework.checker.nullness.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.nullness.qual.EnsuresNonNull" }), global::System.AttributeUsage(global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method)]
	public sealed class EnsuresNonNullAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.nullness.qual.EnsuresNonNull
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public EnsuresNonNullAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		// Private, so C# cannot write the attribute without arguments.
		private EnsuresNonNullAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.nullness.qual.EnsuresNonNull>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public EnsuresNonNullAttribute(string[] value) : this()
		{
			// For example [EnsuresNonNull(new[] { "f" })] stores that array under "value"; value()
			// casts it back to string[].
			setValue("value", value);
		}

		string[] global::org.checkerframework.checker.nullness.qual.EnsuresNonNull.value()
		{
			return (string[]) getValue("value");
		}
	}
}
