using System;

namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// .NET attribute form of the RpcLogging annotation, which sets the level at which a call is
	/// logged; where no annotation is found the logging interceptors use DEBUG.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.annotation.RpcLogging" }), global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	public sealed class RpcLoggingAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::de.cyteren.com.rpc.annotation.RpcLogging
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public RpcLoggingAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		private RpcLoggingAttribute() : base(global::IKVM.Runtime.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcLogging>.Value)
		{
		}

		global::de.cyteren.com.rpc.annotation.RpcLoggingLevel global::de.cyteren.com.rpc.annotation.RpcLogging.value()
		{
			return (global::de.cyteren.com.rpc.annotation.RpcLoggingLevel)getValue("value");
		}
	}
}
