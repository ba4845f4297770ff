/*
 * Maps the Java Nonnegative annotation to a .NET attribute whose one element, when, is written
 * through a set-only property and read by Java code through the interface method; both sides use
 * the key "when" in the base's value store.
 */
namespace javax.annotation
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"javax.annotation.Nonnegative"
	})]
	public sealed class NonnegativeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::javax.annotation.Nonnegative
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public NonnegativeAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public NonnegativeAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::javax.annotation.Nonnegative>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public global::javax.annotation.meta.When.__Enum when
		{
			[global::IKVM.Attributes.HideFromJava]
			set
			{
				// This key must match the one read in when() below, or the value set here is not
				// seen there.
				base.setValue("when", value);
			}
		}

		global::javax.annotation.meta.When global::javax.annotation.Nonnegative.when()
		{
			return (global::javax.annotation.meta.When)base.getValue("when");
		}
	}
}
