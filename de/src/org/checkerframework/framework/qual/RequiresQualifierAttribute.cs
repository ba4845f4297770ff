/*
 * Exposes the qualifier contract annotations RequiresQualifier and EnsuresQualifier to .NET. It
 * also declares the EnsuresQualifier interface together with its repeatable container List and
 * that container's attribute form. Each attribute class keeps its elements in
 * AnnotationAttributeBase under string keys. A hidden object-array constructor or a typed
 * constructor fills them, and the explicit interface methods read them back by the same keys. Each
 * parameterless constructor is private, so every instance is created through a path that first
 * binds the base to the right annotation Class.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.framework.qual
{
	/// <summary>
	/// Applies only to constructors and methods, matching the element types METHOD and CONSTRUCTOR
	/// recorded for EnsuresQualifier below.
	/// </summary>
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.framework.qual.RequiresQualifier" }), System.AttributeUsage(System.AttributeTargets.Constructor | System.AttributeTargets.Method)]
	public sealed class RequiresQualifierAttribute : AnnotationAttributeBase, RequiresQualifier
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RequiresQualifierAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		private RequiresQualifierAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.framework.qual.RequiresQualifier>.Value)
		{
		}

		// Fills both elements in one step. The expression strings go under "expression" and the
		// qualifier type goes under "qualifier".
		[HideFromJava]
		public RequiresQualifierAttribute(string[] expression, global::System.Type qualifier)
			: this()
		{
			base.setValue("expression", (object)expression);
			// Written after this() has run, so the base is already bound to RequiresQualifier when
			// the second element is stored.
			base.setValue("qualifier", (object)qualifier);
		}

		string[] org.checkerframework.framework.qual.RequiresQualifier.expression()
		{
			return (string[])base.getValue("expression");
		}

		// Returns the "qualifier" entry cast to java.lang.Class. An explicit cast throws
		// InvalidCastException if the stored object is of another type.
		java.lang.Class org.checkerframework.framework.qual.RequiresQualifier.qualifier()
		{
			return (java.lang.Class)base.getValue("qualifier");
		}
	}
}
namespace org.checkerframework.framework.qual
{
	/// <summary>
	/// The metadata on this interface records, as JVM type descriptors, that EnsuresQualifier is
	/// documented, kept at RUNTIME and allowed on METHOD and CONSTRUCTOR. It also records that it
	/// is repeatable with EnsuresQualifier+List as its container. AnnotationAttributeAttribute
	/// names EnsuresQualifierAttribute as its .NET attribute form.
	/// </summary>
	[ModifiersAttribute(Modifiers.Public | Modifiers.Interface | Modifiers.Abstract | Modifiers.Annotation), AnnotationAttributeAttribute("org.checkerframework.framework.qual.EnsuresQualifierAttribute"), DocumentedAttribute(new object[] { (byte)64, "Ljava/lang/annotation/Documented;" }), RetentionAttribute(new object[] { (byte)64, "Ljava/lang/annotation/Retention;", "value", new object[] { (byte)101, "Ljava/lang/annotation/RetentionPolicy, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "RUNTIME" } }), TargetAttribute(new object[] { (byte)64, "Ljava/lang/annotation/Target;", "value", new object[] { (byte)91, new object[] { (byte)101, "Ljava/lang/annotation/ElementType, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "METHOD" }, new object[] { (byte)101, "Ljava/lang/annotation/ElementType, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "CONSTRUCTOR" } } }), InheritedAnnotationAttribute(new object[] { (byte)64, "Lorg/checkerframework/framework/qual/InheritedAnnotation;" }), RepeatableAttribute(new object[] { (byte)64, "Ljava/lang/annotation/Repeatable;", "value", new object[] { (byte)99, "Lorg/checkerframework/framework/qual/EnsuresQualifier+List, uci-all, Version=3/0/0/581, Culture=neutral, PublicKeyToken=13235d27fcbfff58;" } }), ImplementsAttribute(new string[] { "java.lang.annotation.Annotation" })]
	public interface EnsuresQualifier : Annotation
	{
		string[] expression();

		// The recorded generic signature narrows the returned Class to an annotation type, written
		// Class<? extends Annotation> in Java terms.
		[SignatureAttribute("()Ljava/lang/Class<+Ljava/lang/annotation/Annotation;>;")]
		java.lang.Class qualifier();

		// The .NET attribute form of the container annotation, which holds several
		// EnsuresQualifier instances when the annotation is repeated.
		[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.framework.qual.EnsuresQualifier$List" }), System.AttributeUsage(System.AttributeTargets.Constructor | System.AttributeTargets.Method)]
		public sealed class ListAttribute : AnnotationAttributeBase, List
		{
			[EditorBrowsableAttribute(EditorBrowsableState.Never)]
			public ListAttribute(object[] a)
				: this()
			{
				base.setDefinition(a);
			}

			// Private, so a container is only ever built from a definition array.
			private ListAttribute()
				: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.framework.qual.EnsuresQualifier.List>.Value)
			{
			}

			global::org.checkerframework.framework.qual.EnsuresQualifier[] org.checkerframework.framework.qual.EnsuresQualifier.List.value()
			{
				// Casts the "value" entry to an EnsuresQualifier array. This is the array of
				// repeated annotations the container carries.
				return (global::org.checkerframework.framework.qual.EnsuresQualifier[])base.getValue("value");
			}
		}

		// The container annotation used for repeated EnsuresQualifier. It shares the same
		// documented, RUNTIME and METHOD/CONSTRUCTOR metadata, and it points back to ListAttribute
		// as its .NET form.
		[InnerClassAttribute(null, Modifiers.Public | Modifiers.Static | Modifiers.Interface | Modifiers.Abstract | Modifiers.Annotation), ModifiersAttribute(Modifiers.Public | Modifiers.Interface | Modifiers.Abstract | Modifiers.Annotation), AnnotationAttributeAttribute("org.checkerframework.framework.qual.EnsuresQualifier+ListAttribute"), DocumentedAttribute(new object[] { (byte)64, "Ljava/lang/annotation/Documented;" }), RetentionAttribute(new object[] { (byte)64, "Ljava/lang/annotation/Retention;", "value", new object[] { (byte)101, "Ljava/lang/annotation/RetentionPolicy, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "RUNTIME" } }), TargetAttribute(new object[] { (byte)64, "Ljava/lang/annotation/Target;", "value", new object[] { (byte)91, new object[] { (byte)101, "Ljava/lang/annotation/ElementType, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "METHOD" }, new object[] { (byte)101, "Ljava/lang/annotation/ElementType, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "CONSTRUCTOR" } } }), InheritedAnnotationAttribute(new object[] { (byte)64, "Lorg/checkerframework/framework/qual/InheritedAnnotation;" }), ImplementsAttribute(new string[] { "java.lang.annotation.Annotation" })]
		public interface List : Annotation
		{
			global::org.checkerframework.framework.qual.EnsuresQualifier[] value();
		}
	}
}
namespace org.checkerframework.framework.qual
{
	/// <summary>
	/// Mirrors RequiresQualifierAttribute element for element, using the same two keys, but it is
	/// bound to the EnsuresQualifier annotation Class.
	/// </summary>
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.framework.qual.EnsuresQualifier" }), System.AttributeUsage(System.AttributeTargets.Constructor | System.AttributeTargets.Method)]
	public sealed class EnsuresQualifierAttribute : AnnotationAttributeBase, EnsuresQualifier
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EnsuresQualifierAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		private EnsuresQualifierAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.framework.qual.EnsuresQualifier>.Value)
		{
		}

		// Stores the expression strings and the qualifier type under the keys that expression()
		// and qualifier() read.
		[HideFromJava]
		public EnsuresQualifierAttribute(string[] expression, global::System.Type qualifier)
			: this()
		{
			base.setValue("expression", (object)expression);
			base.setValue("qualifier", (object)qualifier);
		}

		string[] org.checkerframework.framework.qual.EnsuresQualifier.expression()
		{
			return (string[])base.getValue("expression");
		}

		java.lang.Class org.checkerframework.framework.qual.EnsuresQualifier.qualifier()
		{
			return (java.lang.Class)base.getValue("qualifier");
		}
	}
}
