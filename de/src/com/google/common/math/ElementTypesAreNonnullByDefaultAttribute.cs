/*
 * Exposes the Java ElementTypesAreNonnullByDefault annotation as an internal .NET attribute for
 * classes, structs, enums, interfaces and delegates; it carries no values, only the annotation's
 * class.
 */
namespace com.google.common.math
{
	[global::IKVM.Attributes.Implements(new string[] {
		"com.google.common.math.ElementTypesAreNonnullByDefault"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum
|global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	internal sealed class ElementTypesAreNonnullByDefaultAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::com.google.common.math.ElementTypesAreNonnullByDefault
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ElementTypesAreNonnullByDefaultAttribute(object[] a)
			: this()
		{
			// The definition array is applied after this() has passed the annotation class to the
			// base, so setDefinition always runs on a bound instance.
			base.setDefinition(a);
		}

		public ElementTypesAreNonnullByDefaultAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::com.google.common.math.ElementTypesAreNonnullByDefault>.Value)
		{
		}
	}
}
