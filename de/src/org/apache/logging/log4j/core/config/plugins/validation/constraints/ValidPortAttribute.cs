/*
 * Stands for the ValidPort constraint annotation on fields and parameters and holds a single
 * string element, message, written from .NET by the set-only property and read on the Java side
 * through message().
 */
namespace org.apache.logging.log4j.core.config.plugins.validation.constraints
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.apache.logging.log4j.core.config.plugins.validation.constraints.ValidPort"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Field | global::System.AttributeTargets.Parameter)]
	public sealed class ValidPortAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.apache.logging.log4j.core.config.plugins.validation.constraints.ValidPort
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ValidPortAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		// Being public, it lets the attribute be applied without supplying a message.
		public ValidPortAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.apache.logging.log4j.core.config.plugins.validation.constraints.ValidPort>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public string message
		{
			[global::IKVM.Attributes.HideFromJava]
			set
			{
				// The "message" key here and in message() below must be identical, or the getter
				// will not see what was set.
				base.setValue("message", value);
			}
		}

		string global::org.apache.logging.log4j.core.config.plugins.validation.constraints.ValidPort.message()
		{
			return (string)base.getValue("message");
		}
	}
}
