namespace javax.annotation.meta
{
	// This class is a .NET compatible description of the Java Exhaustive annotation interface
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	[global::IKVM.Attributes.AnnotationAttribute("javax.annotation.meta.ExhaustiveAttribute")]
	[global::IKVM.Attributes.Implements(new string[] { "java.lang.annotation.Annotation" })]
	public interface Exhaustive : global::java.lang.annotation.Annotation
	{
		// A marker without elements.
	}
}
