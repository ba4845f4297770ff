/*
 * Public marker attribute standing for the Java CheckForSigned annotation; with no AttributeUsage
 * given, .NET's default targets apply, and it holds no values.
 */
namespace javax.annotation
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"javax.annotation.CheckForSigned"
	})]
	public sealed class CheckForSignedAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::javax.annotation.CheckForSigned
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public CheckForSignedAttribute(object[] a)
			: this()
		{
			// Runs after this() binds the annotation class, then hands the array to the base.
			base.setDefinition(a);
		}

		public CheckForSignedAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::javax.annotation.CheckForSigned>.Value)
		{
		}
	}
}
