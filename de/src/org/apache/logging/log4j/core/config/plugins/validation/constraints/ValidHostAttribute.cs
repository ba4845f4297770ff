/*
 * Stands for the ValidHost constraint annotation on fields and parameters and carries one string
 * element, message, which .NET code writes through a set-only property and Java code reads through
 * message().
 */
namespace org.apache.logging.log4j.core.config.plugins.validation.constraints
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.apache.logging.log4j.core.config.plugins.validation.constraints.ValidHost"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Field | global::System.AttributeTargets.Parameter)]
	public sealed class ValidHostAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.apache.logging.log4j.core.config.plugins.validation.constraints.ValidHost
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ValidHostAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		// Public, so message may be left unset when the attribute is applied.
		public ValidHostAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.apache.logging.log4j.core.config.plugins.validation.constraints.ValidHost>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public string message
		{
			[global::IKVM.Attributes.HideFromJava]
			set
			{
				// Uses the same "message" key that message() below reads, so the two strings must
				// stay equal.
				base.setValue("message", value);
			}
		}

		string global::org.apache.logging.log4j.core.config.plugins.validation.constraints.ValidHost.message()
		{
			return (string)base.getValue("message");
		}
	}
}
