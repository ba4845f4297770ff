/*
 * Represents the Java ReportCall annotation as a sealed, method-only .NET attribute with no
 * elements. Both constructors only tie the instance to the ReportCall annotation type held by the
 * base.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace org.checkerframework.common.util.count.report.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.checkerframework.common.util.count.report.qual.ReportCall" })]
    [global::System.AttributeUsage(AttributeTargets.Method)]
	public sealed class ReportCallAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.util.count.report.qual.ReportCall
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ReportCallAttribute(object[] a) : this()
		{
			// Lets the base rebuild the annotation from its raw definition array.
			setDefinition(a);
		}
		public ReportCallAttribute() : base(ClassLiteral<ReportCall>.Value)
		{
		}
	} /* annotation ReportCall */
}
