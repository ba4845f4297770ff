namespace javax.annotation
{
	// This class is a .NET compatible description of the Java Syntax annotation interface
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	[global::IKVM.Attributes.AnnotationAttribute("javax.annotation.SyntaxAttribute")]
	[global::IKVM.Attributes.Implements(new string[] { "java.lang.annotation.Annotation" })]
	public interface Syntax : global::java.lang.annotation.Annotation
	{
		string value();
		global::javax.annotation.meta.When when();
	}
}
