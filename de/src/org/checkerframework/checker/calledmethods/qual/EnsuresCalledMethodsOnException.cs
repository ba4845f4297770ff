/*
 * Declares the Java annotation EnsuresCalledMethodsOnException as a .NET interface with two string
 * array elements. It nests both its repeat container List and the .NET attribute ListAttribute for
 * that container. The AnnotationAttribute entries link each interface to the attribute class that
 * carries it in .NET metadata, and Repeatable names List as the holder when the annotation appears
 * more than once on a method or constructor. Runtime retention keeps both readable by reflection.
 */
namespace org.checkerframework.checker.calledmethods.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Abstract
|global::IKVM.Attributes.Modifiers.Annotation)]
	[global::IKVM.Attributes.AnnotationAttribute("org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnExceptionAttribute")]
	[global::java.lang.annotation.Target(new global::java.lang.annotation.ElementType.__Enum[] {
		global::java.lang.annotation.ElementType.__Enum.METHOD, global::java.lang.annotation.ElementType.__Enum.CONSTRUCTOR
	})]
	[global::java.lang.annotation.Repeatable(typeof(global::org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException.List))]
	[global::java.lang.annotation.Retention(global::java.lang.annotation.RetentionPolicy.__Enum.RUNTIME)]
	[global::org.checkerframework.framework.qual.InheritedAnnotation]
	[global::IKVM.Attributes.Implements(new string[] {
		"java.lang.annotation.Annotation"
	})]
	public interface EnsuresCalledMethodsOnException : global::java.lang.annotation.Annotation
	{
		// First string array element; the attribute class backs it with the "value" key.
		string[] value();

		// Second string array element, backed by the "methods" key in the attribute class.
		string[] methods();

		// Attribute form of the List container, valid on methods and constructors; it has no typed
		// constructor, so its value array only arrives through a definition array.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Implements(new string[] {
			"org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException$List"
		})]
		[global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Constructor)]
		public sealed class ListAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException.List
		{
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			public ListAttribute(object[] a)
				: this()
			{
				base.setDefinition(a);
			}

			// Private, so every instance is built through the object-array constructor.
			private ListAttribute()
				: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException.List>.Value)
			{
			}

			// Returns the repeated annotations stored under "value", cast to the interface array
			// type.
			global::org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException[] global::org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException.List.value()
			{
				return (global::org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException[])base.getValue("value");
			}
		}

		// Container annotation that Repeatable points at; it holds the repeated instances in
		// value() and has the same targets and retention as the annotation it collects.
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Interface
|global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Annotation)]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Abstract
|global::IKVM.Attributes.Modifiers.Annotation)]
		[global::IKVM.Attributes.AnnotationAttribute("org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException+ListAttribute")]
		[global::java.lang.annotation.Documented]
		[global::java.lang.annotation.Retention(global::java.lang.annotation.RetentionPolicy.__Enum.RUNTIME)]
		[global::java.lang.annotation.Target(new global::java.lang.annotation.ElementType.__Enum[] {
			global::java.lang.annotation.ElementType.__Enum.METHOD, global::java.lang.annotation.ElementType.__Enum.CONSTRUCTOR
		})]
		[global::org.checkerframework.framework.qual.InheritedAnnotation]
		[global::IKVM.Attributes.Implements(new string[] {
			"java.lang.annotation.Annotation"
		})]
		public interface List : global::java.lang.annotation.Annotation
		{
			global::org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException[] value();
		}
	}
}
