/*
 * Lets an element-free annotation sit on classes, structs, enums, interfaces, delegates and
 * constructors as a sealed .NET attribute that also implements its Java interface.
 */
using System;

namespace org.checkerframework.common.util.count.report.qual
{
	/// <summary>
	/// Constructor alone extends the mask beyond type declarations; methods, fields and parameters
	/// remain disallowed.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.common.util.count.report.qual.ReportCreation" }), global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	public sealed class ReportCreationAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.util.count.report.qual.ReportCreation
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ReportCreationAttribute(object[] a) : this()
		{
			// Runs once this() has passed the class literal to the base.
			setDefinition(a);
		}

		public ReportCreationAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.common.util.count.report.qual.ReportCreation>.Value)
		{
		}
	}
}
