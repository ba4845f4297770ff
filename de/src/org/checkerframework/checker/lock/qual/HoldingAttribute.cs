/*
 * Keeps a string-array element, value, for an annotation on methods and constructors; the typed
 * constructor stores it and value() reads it back through the same key.
 */
using System;

namespace org.checkerframework.checker.@lock.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.checker.lock.qual.Holding" }), global::System.AttributeUsage(global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method)]
	public sealed class HoldingAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.@lock.qual.Holding
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public HoldingAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		private HoldingAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.@lock.qual.Holding>.Value)
		{
		}

		// HideFromJava leaves this constructor out of the Java view of the type; C# syntax such as
		// [Holding(new[] { "a" })] binds to it.
		[global::IKVM.Attributes.HideFromJava]
		public HoldingAttribute(string[] value) : this()
		{
			setValue("value", value);
		}

		string[] global::org.checkerframework.checker.@lock.qual.Holding.value()
		{
			return (string[]) getValue("value");
		}
	}
}
