/*
 * Represents the Java EnsuresPresentIf annotation as a .NET attribute for constructors and
 * methods. It holds a boolean result and a string array, expression, in the base's named store.
 * Instances come either from the raw definition array or from the two-argument constructor.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace org.checkerframework.checker.optional.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.checkerframework.checker.optional.qual.EnsuresPresentIf" })]
    [global::System.AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
	public sealed class EnsuresPresentIfAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.optional.qual.EnsuresPresentIf
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public EnsuresPresentIfAttribute(object[] a) : this()
		{
			setDefinition(a);
		}
		private EnsuresPresentIfAttribute() : base(ClassLiteral<EnsuresPresentIf>.Value)
		{
		}
		[global::IKVM.Attributes.HideFromJava]
		public EnsuresPresentIfAttribute(bool result, string[] expression) : this()
		{
			setValue("result", result);
			setValue("expression", expression);
		}
		bool EnsuresPresentIf.result()
		{
			// Reads result with getBooleanValue instead of getValue plus a cast, matching the bool
			// that the constructor stored.
			return getBooleanValue("result");
		}

		string[] EnsuresPresentIf.expression()
		{
			return (string[])getValue("expression");
		}
	} /* annotation EnsuresPresentIf */
}
