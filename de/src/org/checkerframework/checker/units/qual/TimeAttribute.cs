/*
 * Declares two element-less .NET attributes, TimeAttribute and MixedUnitsAttribute, each standing
 * in for the Java annotation of the same name in the units qualifier package. Both follow the same
 * pattern. The parameterless constructor binds AnnotationAttributeBase to the annotation's Class,
 * and the hidden object-array constructor chains to it before applying a definition on top.
 */
using ikvm.@internal;
using System.ComponentModel;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;

namespace org.checkerframework.checker.units.qual
{
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.checker.units.qual.Time" }), System.AttributeUsage((System.AttributeTargets)0)]
	public sealed class TimeAttribute : AnnotationAttributeBase, Time
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TimeAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public TimeAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.checker.units.qual.Time>.Value)
		{
		}
	}
}
namespace org.checkerframework.checker.units.qual
{
	/// <summary>
	/// Uses the same zero target mask as TimeAttribute, so neither names any AttributeTargets
	/// member.
	/// </summary>
	[ModifiersAttribute(Modifiers.Final), ImplementsAttribute(new string[] { "org.checkerframework.checker.units.qual.MixedUnits" }), System.AttributeUsage((System.AttributeTargets)0)]
	public sealed class MixedUnitsAttribute : AnnotationAttributeBase, MixedUnits
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MixedUnitsAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public MixedUnitsAttribute()
			: base((java.lang.Class)IKVM.Runtime.ClassLiteral<org.checkerframework.checker.units.qual.MixedUnits>.Value)
		{
		}
	}
}
