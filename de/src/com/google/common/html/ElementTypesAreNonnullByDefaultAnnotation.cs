namespace com.google.common.html
{
	// This class is a .NET compatible description of the Java ElementTypesAreNonnullByDefault annotation interface
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	[global::IKVM.Attributes.AnnotationAttribute("com.google.common.html.ElementTypesAreNonnullByDefaultAttribute")]
	[global::IKVM.Attributes.Implements(new string[] { "java.lang.annotation.Annotation" })]
	internal interface ElementTypesAreNonnullByDefault : global::java.lang.annotation.Annotation
	{
		// A marker without elements.
	}
}
