namespace com.google.errorprone.annotations
{
	// This class is a .NET compatible description of the Java ThreadSafe annotation interface
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	[global::IKVM.Attributes.AnnotationAttribute("com.google.errorprone.annotations.ThreadSafeAttribute")]
	[global::IKVM.Attributes.Implements(new string[] { "java.lang.annotation.Annotation" })]
	public interface ThreadSafe : global::java.lang.annotation.Annotation
	{
		// A marker without elements.
	}
}
