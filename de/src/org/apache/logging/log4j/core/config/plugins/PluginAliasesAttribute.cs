/*
 * Maps the PluginAliases annotation to a .NET attribute with one string array element, value. The
 * parameterless constructor is private, so C# code must pass the aliases to the string-array
 * constructor, while the object-array form loads a full definition.
 */
namespace org.apache.logging.log4j.core.config.plugins
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.apache.logging.log4j.core.config.plugins.PluginAliases"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum
|global::System.AttributeTargets.Field | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Parameter
|global::System.AttributeTargets.Delegate)]
	public sealed class PluginAliasesAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.apache.logging.log4j.core.config.plugins.PluginAliases
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public PluginAliasesAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		// Private, so no instance exists without either a definition or a set of aliases.
		private PluginAliasesAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.apache.logging.log4j.core.config.plugins.PluginAliases>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public PluginAliasesAttribute(string[] value)
			: this()
		{
			// Stored under "value", the key that value() reads back and casts to string[].
			base.setValue("value", value);
		}

		string[] global::org.apache.logging.log4j.core.config.plugins.PluginAliases.value()
		{
			return (string[])base.getValue("value");
		}
	}
}
