/*
 * Represents the Java TypeQualifier annotation as an attribute for interfaces; applicableTo is set
 * from .NET as a System.Type and returned to Java as a java.lang.Class, both under the key
 * "applicableTo".
 */
namespace javax.annotation.meta
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"javax.annotation.meta.TypeQualifier"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Interface)]
	public sealed class TypeQualifierAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::javax.annotation.meta.TypeQualifier
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public TypeQualifierAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public TypeQualifierAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::javax.annotation.meta.TypeQualifier>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public global::System.Type applicableTo
		{
			[global::IKVM.Attributes.HideFromJava]
			set
			{
				// Stores the Type under the same key that applicableTo() reads, so renaming either
				// string breaks the round trip.
				base.setValue("applicableTo", value);
			}
		}

		global::java.lang.Class global::javax.annotation.meta.TypeQualifier.applicableTo()
		{
			return (global::java.lang.Class)base.getValue("applicableTo");
		}
	}
}
