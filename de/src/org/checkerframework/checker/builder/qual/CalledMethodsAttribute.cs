/*
 * Exposes the CalledMethods annotation as a .NET attribute with one string-array element; the
 * string[] constructor and the value() accessor both use the base's entry under the key "value".
 */
using System;
using System.Runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace org.checkerframework.checker.builder.qual
{
	[Modifiers(Modifiers.Final)]
	[ImplementsAttribute(new string[]{"org.checkerframework.checker.builder.qual.CalledMethods"})]
	[global::System.AttributeUsage(0)]
	public sealed class CalledMethodsAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.builder.qual.CalledMethods
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public CalledMethodsAttribute(object[] a) : this()     { base.setDefinition(a); }
		// Private, so C# code has to supply the element, either through the string[] constructor
		// or through the element array.
		private CalledMethodsAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.builder.qual.CalledMethods>.Value) { }
		[HideFromJava]
		public CalledMethodsAttribute(string[] value) : this()     { base.setValue("value", value); }
		#region Interface implementation for 'org.checkerframework.checker.builder.qual.CalledMethods'

		string[] global::org.checkerframework.checker.builder.qual.CalledMethods.value()
		{
			// Reads the entry stored under "value"; the cast expects that entry to be a string
			// array.
			return (string[])base.getValue("value");
		}
		#endregion
	}
}
