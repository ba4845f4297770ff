/*
 * Wraps the Java Syntax annotation as a .NET attribute with two elements, value and when, each
 * kept in the base's store under its own name. The no-argument constructor is private, so .NET
 * code must supply either a value string or a raw definition array.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;

namespace javax.annotation
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "javax.annotation.Syntax" })]
	public sealed class SyntaxAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::javax.annotation.Syntax
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SyntaxAttribute(object[] a) : this()
		{
			setDefinition(a);
		}
		private SyntaxAttribute() : base(ClassLiteral<Syntax>.Value)
		{
		}
		// Sets only the value entry. This constructor does not touch when.
		[global::IKVM.Attributes.HideFromJava]
		public SyntaxAttribute(string value) : this()
		{
			setValue("value", value);
		}
		string Syntax.value()
		{
			return (string)getValue("value");
		}

		global::javax.annotation.meta.When Syntax.when()
		{
			return (global::javax.annotation.meta.When)getValue("when");
		}

		[global::IKVM.Attributes.HideFromJava]
		public global::javax.annotation.meta.When.__Enum when
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				// Maps the Java When object to __Enum by ordinal, which only works while both
				// enums declare their constants in the same order.
				return (global::javax.annotation.meta.When.__Enum)((global::javax.annotation.meta.When)getValue("when")).ordinal();
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				setValue("when", value);
			}
		}
	} /* annotation Syntax */
}
