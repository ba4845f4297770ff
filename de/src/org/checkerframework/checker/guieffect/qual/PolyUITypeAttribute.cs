/*
 * Wraps the Java marker annotation PolyUIType, which has no elements, as a .NET attribute for
 * classes, structs, enums, interfaces and delegates.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.checker.guieffect.qual
{
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.checker.guieffect.qual.PolyUIType" }), System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum | System.AttributeTargets.Interface | System.AttributeTargets.Delegate)]
	public sealed class PolyUITypeAttribute : AnnotationAttributeBase, PolyUIType
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PolyUITypeAttribute(object[] a)
			: this()
		{
			// Runs after this() has bound the base to the PolyUIType class, so the definition
			// array is applied to an already typed annotation.
			base.setDefinition(a);
		}

		public PolyUITypeAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.checker.guieffect.qual.PolyUIType>.Value)
		{
		}
	}
}
