// Stand-in for the Java class library: java.lang.annotation (Annotation, the meta-annotations as .NET attributes, RetentionPolicy, ElementType) and java.lang.Deprecated.
using ikvm.@internal;

namespace java.lang.annotation
{
	public interface Annotation
	{
		Class annotationType();
		bool equals(object obj);
		int hashCode();
		string toString();
	}

	public interface Documented : Annotation { }
	public interface Inherited : Annotation { }

	public interface Retention : Annotation
	{
		RetentionPolicy value();
	}

	public interface Target : Annotation
	{
		ElementType[] value();
	}

	public interface Repeatable : Annotation
	{
		Class value();
	}

	[System.AttributeUsage(System.AttributeTargets.Interface)]
	public sealed class DocumentedAttribute : AnnotationAttributeBase, Documented
	{
		public DocumentedAttribute() : base(typeof(Documented)) { }
		public DocumentedAttribute(object[] definition) : this() { setDefinition(definition); }
	}

	/// <summary>On an annotation interface: Class.getAnnotation also finds the annotation on superclasses.</summary>
	[System.AttributeUsage(System.AttributeTargets.Interface)]
	public sealed class InheritedAttribute : AnnotationAttributeBase, Inherited
	{
		public InheritedAttribute() : base(typeof(Inherited)) { }
		public InheritedAttribute(object[] definition) : this() { setDefinition(definition); }
	}

	[System.AttributeUsage(System.AttributeTargets.Interface)]
	public sealed class RetentionAttribute : AnnotationAttributeBase, Retention
	{
		private RetentionAttribute() : base(typeof(Retention)) { }
		public RetentionAttribute(object[] definition) : this() { setDefinition(definition); }
		public RetentionAttribute(RetentionPolicy.__Enum value) : this() { setValue("value", value); }
		RetentionPolicy Retention.value() => (RetentionPolicy)getValue("value");
	}

	[System.AttributeUsage(System.AttributeTargets.Interface)]
	public sealed class TargetAttribute : AnnotationAttributeBase, Target
	{
		private TargetAttribute() : base(typeof(Target)) { }
		public TargetAttribute(object[] definition) : this() { setDefinition(definition); }
		public TargetAttribute(ElementType.__Enum[] value) : this() { setValue("value", value); }
		ElementType[] Target.value() => (ElementType[])getValue("value");
	}

	[System.AttributeUsage(System.AttributeTargets.Interface)]
	public sealed class RepeatableAttribute : AnnotationAttributeBase, Repeatable
	{
		private RepeatableAttribute() : base(typeof(Repeatable)) { }
		public RepeatableAttribute(object[] definition) : this() { setDefinition(definition); }
		public RepeatableAttribute(System.Type value) : this() { setValue("value", value); }
		Class Repeatable.value() => (Class)getValue("value");
	}

	[System.Serializable]
	public sealed class RetentionPolicy : Enum
	{
		public static readonly RetentionPolicy SOURCE = new RetentionPolicy("SOURCE", 0);
		public static readonly RetentionPolicy CLASS = new RetentionPolicy("CLASS", 1);
		public static readonly RetentionPolicy RUNTIME = new RetentionPolicy("RUNTIME", 2);

		private RetentionPolicy(string name, int ordinal) : base(name, ordinal) { }

		public static RetentionPolicy[] values() => new[] { SOURCE, CLASS, RUNTIME };

		public enum __Enum { SOURCE, CLASS, RUNTIME }
	}

	[System.Serializable]
	public sealed class ElementType : Enum
	{
		public static readonly ElementType TYPE = new ElementType("TYPE", 0);
		public static readonly ElementType FIELD = new ElementType("FIELD", 1);
		public static readonly ElementType METHOD = new ElementType("METHOD", 2);
		public static readonly ElementType PARAMETER = new ElementType("PARAMETER", 3);
		public static readonly ElementType CONSTRUCTOR = new ElementType("CONSTRUCTOR", 4);
		public static readonly ElementType LOCAL_VARIABLE = new ElementType("LOCAL_VARIABLE", 5);
		public static readonly ElementType ANNOTATION_TYPE = new ElementType("ANNOTATION_TYPE", 6);
		public static readonly ElementType PACKAGE = new ElementType("PACKAGE", 7);
		public static readonly ElementType TYPE_PARAMETER = new ElementType("TYPE_PARAMETER", 8);
		public static readonly ElementType TYPE_USE = new ElementType("TYPE_USE", 9);

		private ElementType(string name, int ordinal) : base(name, ordinal) { }

		public static ElementType[] values() => new[] { TYPE, FIELD, METHOD, PARAMETER, CONSTRUCTOR, LOCAL_VARIABLE, ANNOTATION_TYPE, PACKAGE, TYPE_PARAMETER, TYPE_USE };

		public enum __Enum { TYPE, FIELD, METHOD, PARAMETER, CONSTRUCTOR, LOCAL_VARIABLE, ANNOTATION_TYPE, PACKAGE, TYPE_PARAMETER, TYPE_USE }
	}

	/// <summary>An element that has neither a value nor a default.</summary>
	public class IncompleteAnnotationException : RuntimeException
	{
		/// <summary>
		/// Neither argument is stored, so unlike Java's class there are no annotationType() or
		/// elementName() accessors. The two values appear only in the message.
		/// </summary>
		public IncompleteAnnotationException(Class annotationType, string elementName)
			: base(annotationType.getName() + " missing element " + elementName) { }
	}
}

namespace java.lang
{
	public interface Deprecated : java.lang.annotation.Annotation { }

	[System.AttributeUsage(System.AttributeTargets.All)]
	public sealed class DeprecatedAttribute : ikvm.@internal.AnnotationAttributeBase, Deprecated
	{
		public DeprecatedAttribute() : base(typeof(Deprecated)) { }
		public DeprecatedAttribute(object[] definition) : this() { setDefinition(definition); }
	}
}
