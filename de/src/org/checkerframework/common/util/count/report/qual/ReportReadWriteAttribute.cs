/*
 * Exposes the ReportReadWrite annotation as a sealed .NET attribute with no elements, which
 * AttributeUsage permits only on fields.
 */
using System;
using System.Runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace org.checkerframework.common.util.count.report.qual
{
	[Modifiers(Modifiers.Final)]
	[ImplementsAttribute(new string[]{"org.checkerframework.common.util.count.report.qual.ReportReadWrite"})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Field)]
	public sealed class ReportReadWriteAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.util.count.report.qual.ReportReadWrite
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public ReportReadWriteAttribute(object[] a) : this()     { base.setDefinition(a); }
		// Public, so C# can mark a field with this attribute without giving any arguments.
		public ReportReadWriteAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.common.util.count.report.qual.ReportReadWrite>.Value) { }
	}
}
