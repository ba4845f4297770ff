/*
 * Declares the Checker Framework annotation EnsuresQualifierIf as a .NET interface: kept at
 * runtime, limited to methods, documented and inherited. It is repeatable, so several uses on one
 * method are collected into the nested List annotation. List's ListAttribute stores them as an
 * array under the "value" key and returns them from value().
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.lang.annotation;

namespace org.checkerframework.framework.qual
{
	[Modifiers(Modifiers.Public | Modifiers.Abstract | Modifiers.Interface | Modifiers.Annotation)]
	[AnnotationAttribute("org.checkerframework.framework.qual.EnsuresQualifierIfAttribute")]
	[Retention(new object[] { (byte)64, "Ljava/lang/annotation/Retention;", "value", new object[] { (byte)101, "Ljava/lang/annotation/RetentionPolicy, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "RUNTIME" } })]
	[Target(new object[] { (byte)64, "Ljava/lang/annotation/Target;", "value", new object[] { (byte)91, new object[] { (byte)101, "Ljava/lang/annotation/ElementType, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "METHOD" } } })]
	[Documented]
	[InheritedAnnotation]
	[Repeatable(typeof(EnsuresQualifierIf.List))]
	[Implements(new string[] { "java.lang.annotation.Annotation" })]
	public interface EnsuresQualifierIf : Annotation
	{
		// The method return value under which the qualifier is guaranteed to hold for the
		// expressions.
		bool result();

		// The expressions, written as strings, that receive the qualifier.
		string[] expression();

		// The qualifier annotation type that is ensured.
		java.lang.Class qualifier();

		[Modifiers(Modifiers.Final)]
		[Implements(new string[] { "org.checkerframework.framework.qual.EnsuresQualifierIf$List" })]
		[global::System.AttributeUsage(AttributeTargets.Method)]
		public sealed class ListAttribute : AnnotationAttributeBase, EnsuresQualifierIf.List
		{
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			public ListAttribute(object[] args)
				: this()
			{
				setDefinition(args);
			}

			// Private, so .NET code builds the list only from the raw element array.
			private ListAttribute()
				: base(ClassLiteral<EnsuresQualifierIf.List>.Value)
			{
			}

			EnsuresQualifierIf[] EnsuresQualifierIf.List.value()
			{
				// The cast throws InvalidCastException if the object stored under "value" is not
				// an EnsuresQualifierIf array.
				return (EnsuresQualifierIf[])getValue("value");
			}
		}

		// Container annotation; like its parent, it targets methods and is kept at runtime.
		[InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Abstract | Modifiers.Interface | Modifiers.Annotation)]
		[Modifiers(Modifiers.Public | Modifiers.Abstract | Modifiers.Interface | Modifiers.Annotation)]
		[AnnotationAttribute("org.checkerframework.framework.qual.EnsuresQualifierIf+ListAttribute")]
		[Retention(new object[] { (byte)64, "Ljava/lang/annotation/Retention;", "value", new object[] { (byte)101, "Ljava/lang/annotation/RetentionPolicy, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "RUNTIME" } })]
		[Target(new object[] { (byte)64, "Ljava/lang/annotation/Target;", "value", new object[] { (byte)91, new object[] { (byte)101, "Ljava/lang/annotation/ElementType, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "METHOD" } } })]
		[Documented]
		[InheritedAnnotation]
		[Implements(new string[] { "java.lang.annotation.Annotation" })]
		public interface List : Annotation
		{
			EnsuresQualifierIf[] value();
		}
	}
}
