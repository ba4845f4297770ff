/*
 * Holds one element, value, an array of RpcValue; the object[] constructor supplies the element
 * data and the explicit value() reads it back by that key.
 */
using System;

namespace de.cyteren.com.rpc.annotation
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.annotation.RpcValues" }), global::System.AttributeUsage(global::System.AttributeTargets.Field)]
	public sealed class RpcValuesAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::de.cyteren.com.rpc.annotation.RpcValues
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public RpcValuesAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		// Private, so every instance is built through the object[] constructor.
		private RpcValuesAttribute() : base(IKVM.Runtime.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcValues>.Value)
		{
		}

		global::de.cyteren.com.rpc.annotation.RpcValue[] global::de.cyteren.com.rpc.annotation.RpcValues.value()
		{
			// A stored value that is not an RpcValue array throws InvalidCastException.
			return (global::de.cyteren.com.rpc.annotation.RpcValue[]) getValue("value");
		}
	}
}
