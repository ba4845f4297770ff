/*
 * Wraps the Java RegEx annotation as a sealed .NET attribute. Its single element, when, is kept in
 * the base class's store under the key "when".
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;

namespace javax.annotation
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "javax.annotation.RegEx" })]
	public sealed class RegExAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::javax.annotation.RegEx
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public RegExAttribute(object[] a) : this()
		{
			setDefinition(a);
		}
		public RegExAttribute() : base(ClassLiteral<RegEx>.Value)
		{
		}
		// This is the Java-side accessor. It reads the stored when entry and casts it to the Java
		// When object.
		global::javax.annotation.meta.When RegEx.when()
		{
			return (global::javax.annotation.meta.When)getValue("when");
		}

		[global::IKVM.Attributes.HideFromJava]
		public global::javax.annotation.meta.When.__Enum when
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				// Converts the Java enum object to the .NET __Enum by its ordinal, so both enums
				// must list their constants in the same order.
				return (global::javax.annotation.meta.When.__Enum)((global::javax.annotation.meta.When)getValue("when")).ordinal();
			}

			[global::IKVM.Attributes.HideFromJava]
			set
			{
				setValue("when", value);
			}
		}
	} /* annotation RegEx */
}
