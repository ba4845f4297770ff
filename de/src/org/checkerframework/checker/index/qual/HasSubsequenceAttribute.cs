/*
 * Represents the Java HasSubsequence annotation as a field-only .NET attribute carrying three
 * strings: subsequence, from and to. Each string is stored in the base under its own name and read
 * back by the matching accessor. The bare constructor is private, so instances come from the
 * definition array or the three-string constructor.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace org.checkerframework.checker.index.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.checkerframework.checker.index.qual.HasSubsequence" })]
    [global::System.AttributeUsage(global::System.AttributeTargets.Field)]
	public sealed class HasSubsequenceAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.index.qual.HasSubsequence
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public HasSubsequenceAttribute(object[] a) : this()
		{
			setDefinition(a);
		}
		private HasSubsequenceAttribute() : base(ClassLiteral<HasSubsequence>.Value)
		{
		}
		[global::IKVM.Attributes.HideFromJava]
		public HasSubsequenceAttribute(string subsequence, string from, string to) : this()
		{
			setValue("subsequence", subsequence);
			// The @ in @from only escapes the C# keyword. The stored key is plain "from", which is
			// the key the from() accessor reads.
			setValue("from", @from);
			setValue("to", to);
		}
		string HasSubsequence.subsequence()
		{
			return (string)getValue("subsequence");
		}

		string HasSubsequence.from()
		{
			return (string)getValue("from");
		}

		string HasSubsequence.to()
		{
			return (string)getValue("to");
		}
	} /* annotation HasSubsequence */
}
