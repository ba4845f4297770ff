/*
 * Defines the CreatesMustCallFor annotation as a .NET interface, together with its repeatable
 * container List, and supplies a .NET attribute class for each. CreatesMustCallFor has one string
 * element, value, with a declared default of "this". When several occurrences appear on one
 * method, they are gathered in List, whose value() returns a CreatesMustCallFor array. Each
 * attribute class binds its base to the matching annotation class and stores its elements by name.
 */
using System;
using System.Runtime;
using System.Collections.Generic;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace org.checkerframework.checker.mustcall.qual
{
	[Modifiers(Modifiers.Public | Modifiers.Interface | Modifiers.Abstract | Modifiers.Annotation)]
	[AnnotationAttribute("org.checkerframework.checker.mustcall.qual.CreatesMustCallForAttribute")]
	[global::java.lang.annotation.Target(new global::java.lang.annotation.ElementType.__Enum[] { global::java.lang.annotation.ElementType.__Enum.METHOD })]
	[global::org.checkerframework.framework.qual.InheritedAnnotation()]
	[global::java.lang.annotation.Retention(global::java.lang.annotation.RetentionPolicy.__Enum.RUNTIME)]
	[global::java.lang.annotation.Repeatable(typeof(global::org.checkerframework.checker.mustcall.qual.CreatesMustCallFor.List))]
	[ImplementsAttribute(new string[]{"java.lang.annotation.Annotation"})]
	public interface CreatesMustCallFor : global::java.lang.annotation.Annotation
	{
		// Declares "this" as the default for value() when the annotation is written without one.
		[AnnotationDefaultAttribute("this")]
		[global::org.checkerframework.framework.qual.JavaExpression()]
		string value();

		[ImplementsAttribute(new string[]{"org.checkerframework.checker.mustcall.qual.CreatesMustCallFor$List"})] 
		[global::System.AttributeUsage(global::System.AttributeTargets.Method)]
		[Modifiers(Modifiers.Final)]
		public sealed class ListAttribute : global::ikvm.@internal.AnnotationAttributeBase, CreatesMustCallFor.List
		{
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public ListAttribute(object[] a) : this()     { base.setDefinition(a); }
			// Private, so the container can only be built through the element-array constructor.
			private ListAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.mustcall.qual.CreatesMustCallFor.List>.Value) { }
			global::org.checkerframework.checker.mustcall.qual.CreatesMustCallFor[] global::org.checkerframework.checker.mustcall.qual.CreatesMustCallFor.List.value()
			{
				// Returns the contained annotations stored under "value"; the cast expects a
				// CreatesMustCallFor array.
				return (global::org.checkerframework.checker.mustcall.qual.CreatesMustCallFor[])base.getValue("value");
			}
		}
		// Records List's modifiers as a nested member type: public, static, interface, abstract
		// and annotation.
		[InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Interface | Modifiers.Abstract | Modifiers.Annotation)]
		[Modifiers(Modifiers.Public | Modifiers.Interface | Modifiers.Abstract | Modifiers.Annotation)]
		[AnnotationAttribute("org.checkerframework.checker.mustcall.qual.CreatesMustCallFor+ListAttribute")]
		[global::java.lang.annotation.Documented()]
		[global::java.lang.annotation.Retention(global::java.lang.annotation.RetentionPolicy.__Enum.RUNTIME)]
		[global::java.lang.annotation.Target(new global::java.lang.annotation.ElementType.__Enum[] { global::java.lang.annotation.ElementType.__Enum.METHOD })]
		[global::org.checkerframework.framework.qual.InheritedAnnotation()]
		[ImplementsAttribute(new string[]{"java.lang.annotation.Annotation"})]
		public interface List : global::java.lang.annotation.Annotation
		{
			global::org.checkerframework.checker.mustcall.qual.CreatesMustCallFor[] value();
		}
	}

	/// <summary>
	/// Attribute form of CreatesMustCallFor, limited to methods in line with the interface's METHOD
	/// target.
	/// </summary>
	[ImplementsAttribute(new string[]{"org.checkerframework.checker.mustcall.qual.CreatesMustCallFor"})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Method)]
	[Modifiers(Modifiers.Final)]
	public sealed class CreatesMustCallForAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.mustcall.qual.CreatesMustCallFor
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public CreatesMustCallForAttribute(object[] a) : this()     { base.setDefinition(a); }
		// Public, unlike ListAttribute's constructor, so C# can apply this attribute with no value
		// at all.
		public CreatesMustCallForAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.mustcall.qual.CreatesMustCallFor>.Value) { }
		[HideFromJava]
		public CreatesMustCallForAttribute(string value) : this()     { base.setValue("value", value); }
		#region Interface implementation for 'org.checkerframework.checker.mustcall.qual.CreatesMustCallFor'

		string global::org.checkerframework.checker.mustcall.qual.CreatesMustCallFor.value()
		{
			return (string)base.getValue("value");
		}
		#endregion
	}
}
