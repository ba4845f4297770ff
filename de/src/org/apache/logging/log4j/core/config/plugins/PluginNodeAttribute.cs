/*
 * Exposes the log4j PluginNode annotation as a sealed .NET attribute with no elements of its own,
 * which AttributeUsage limits to fields and parameters.
 */
using System;
using System.Runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace org.apache.logging.log4j.core.config.plugins
{
	[Modifiers(Modifiers.Final)]
	[ImplementsAttribute(new string[]{"org.apache.logging.log4j.core.config.plugins.PluginNode"})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Field | global::System.AttributeTargets.Parameter)]
	public sealed class PluginNodeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.apache.logging.log4j.core.config.plugins.PluginNode
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public PluginNodeAttribute(object[] a) : this()     { base.setDefinition(a); }
		public PluginNodeAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.apache.logging.log4j.core.config.plugins.PluginNode>.Value) { }
	}
}
