/*
 * Declares the Java annotation RequiresQualifier as a .NET interface, together with its container
 * annotation List and the .NET attribute class that stands for List. The Repeatable marker links
 * the two: repeated uses of RequiresQualifier on one method or constructor are collected into a
 * List, and List's value() returns them as an array. ListAttribute keeps that array in its base's
 * named store and returns it when asked.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using ikvm.@internal;
using ikvm.extensions;

namespace org.checkerframework.framework.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
    [global::IKVM.Attributes.AnnotationAttribute("org.checkerframework.framework.qual.RequiresQualifierAttribute")]
    [global::java.lang.annotation.Documented]
    [global::java.lang.annotation.Retention(global::java.lang.annotation.RetentionPolicy.__Enum.RUNTIME)]
    [global::java.lang.annotation.Target(new global::java.lang.annotation.ElementType.__Enum[] { global::java.lang.annotation.ElementType.__Enum.METHOD, global::java.lang.annotation.ElementType.__Enum.CONSTRUCTOR })]
    [global::java.lang.annotation.Repeatable(typeof(RequiresQualifier.List))]
    [global::IKVM.Attributes.Implements(new string[] { "java.lang.annotation.Annotation" })]
    public interface RequiresQualifier : global::java.lang.annotation.Annotation
	{
		string[] expression();
		// The Signature string keeps the Java generic type, a Class of some Annotation subtype,
		// which the plain java.lang.Class return type loses.
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<+Ljava/lang/annotation/Annotation;>;")]
		global::java.lang.Class qualifier();
		// This is the .NET attribute for the List container. Its AttributeUsage mirrors the Java
		// targets, constructors and methods.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.framework.qual.RequiresQualifier$List" })]
		[global::System.AttributeUsage(global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method)]
		public sealed class ListAttribute : AnnotationAttributeBase, RequiresQualifier.List
		{
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ListAttribute(object[] a) : this()
			{
				setDefinition(a);
			}
			// Private, so a ListAttribute can only be created from a definition array.
			private ListAttribute() : base(ClassLiteral<RequiresQualifier.List>.Value)
			{
			}
			// Returns the stored value entry cast to a RequiresQualifier array, holding the
			// repeated annotations.
			RequiresQualifier[] RequiresQualifier.List.value()
			{
				return (RequiresQualifier[])getValue("value");
			}
		}
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Annotation)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
        [global::IKVM.Attributes.AnnotationAttribute("org.checkerframework.framework.qual.RequiresQualifier+ListAttribute")]
        [global::java.lang.annotation.Documented]
        [global::java.lang.annotation.Retention(global::java.lang.annotation.RetentionPolicy.__Enum.RUNTIME)]
        [global::java.lang.annotation.Target(new global::java.lang.annotation.ElementType.__Enum[] { global::java.lang.annotation.ElementType.__Enum.METHOD, global::java.lang.annotation.ElementType.__Enum.CONSTRUCTOR })]
        [global::IKVM.Attributes.Implements(new string[] { "java.lang.annotation.Annotation" })]
        public interface List : global::java.lang.annotation.Annotation
        {
			RequiresQualifier[] value();
		}
    }
} /* annotation RequiresQualifier */
