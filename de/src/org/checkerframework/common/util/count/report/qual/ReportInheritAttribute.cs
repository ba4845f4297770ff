/*
 * Exposes an element-free annotation as a sealed .NET attribute for type declarations only,
 * implementing the Java interface named in Implements so one object serves both views.
 */
using System;

namespace org.checkerframework.common.util.count.report.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.common.util.count.report.qual.ReportInherit" }), global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	public sealed class ReportInheritAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.util.count.report.qual.ReportInherit
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ReportInheritAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		// The class literal handed to the base ties each instance to its annotation type; both
		// constructors pass through here.
		public ReportInheritAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.common.util.count.report.qual.ReportInherit>.Value)
		{
		}
	}
}
