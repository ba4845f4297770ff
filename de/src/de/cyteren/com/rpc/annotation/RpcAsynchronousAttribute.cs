/*
 * Lets C# code put the RpcAsynchronous annotation on a method or type as an attribute, and reads
 * its single boolean element back through the annotation interface. Each constructor first chains
 * to the parameterless one, which hands the annotation type to the base, before any element is
 * stored.
 */
using System;

namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// .NET attribute form of the RpcAsynchronous annotation on methods and interfaces. Used bare
	/// it marks the call asynchronous, as the annotation default is true.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.annotation.RpcAsynchronous" }), global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	public sealed class RpcAsynchronousAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::de.cyteren.com.rpc.annotation.RpcAsynchronous
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public RpcAsynchronousAttribute(object[] a) : this()
		{
			// The object-array form carries elements encoded the same way as the Java annotation
			// attributes written elsewhere in this code.
			setDefinition(a);
		}

		public RpcAsynchronousAttribute() : base(global::IKVM.Runtime.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcAsynchronous>.Value)
		{
		}

		// [RpcAsynchronous(false)] stores false, which switches the marker off for that method.
		[global::IKVM.Attributes.HideFromJava]
		public RpcAsynchronousAttribute(bool value) : this()
		{
			setValue("value", value);
		}

		bool global::de.cyteren.com.rpc.annotation.RpcAsynchronous.value()
		{
			return getBooleanValue("value");
		}
	}
}
