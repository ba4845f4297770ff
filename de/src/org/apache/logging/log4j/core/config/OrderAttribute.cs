/*
 * Stores one int element, value, for an annotation on type declarations; the typed constructor
 * writes it with setValue and value() reads it with getIntValue under the same key.
 */
using System;

namespace org.apache.logging.log4j.core.config
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.apache.logging.log4j.core.config.Order" }), global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	public sealed class OrderAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.apache.logging.log4j.core.config.Order
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public OrderAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		// Private, so C# cannot write the attribute without arguments.
		private OrderAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.apache.logging.log4j.core.config.Order>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public OrderAttribute(int value) : this()
		{
			// For example [Order(5)] stores 5 under "value", the key value() reads.
			setValue("value", value);
		}

		int global::org.apache.logging.log4j.core.config.Order.value()
		{
			return getIntValue("value");
		}
	}
}
