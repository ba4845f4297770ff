/*
 * Lets the Java annotation CalledMethods be used as a .NET attribute. Its single string-array
 * element is kept in AnnotationAttributeBase under the key "value" and read back through the
 * explicit interface method.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.checker.calledmethods.qual
{
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.checker.calledmethods.qual.CalledMethods" }), System.AttributeUsage((System.AttributeTargets)0)]
	public sealed class CalledMethodsAttribute : AnnotationAttributeBase, CalledMethods
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CalledMethodsAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public CalledMethodsAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.checker.calledmethods.qual.CalledMethods>.Value)
		{
		}

		[HideFromJava]
		public CalledMethodsAttribute(string[] value)
			: this()
		{
			// Stores the array under "value", the same key that value() reads, so the two must
			// stay in step if the element is ever renamed.
			base.setValue("value", (object)value);
		}

		string[] org.checkerframework.checker.calledmethods.qual.CalledMethods.value()
		{
			return (string[])base.getValue("value");
		}
	}
}
