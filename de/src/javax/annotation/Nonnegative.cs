namespace javax.annotation
{
	// This class is a .NET compatible description of the Java Nonnegative annotation interface
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	[global::IKVM.Attributes.AnnotationAttribute("javax.annotation.NonnegativeAttribute")]
	[global::IKVM.Attributes.Implements(new string[] { "java.lang.annotation.Annotation" })]
	public interface Nonnegative : global::java.lang.annotation.Annotation
	{
		global::javax.annotation.meta.When when();
	}
}
