/*
 * Exposes log4j's Plugin annotation as an attribute for types. Element values live in the base
 * under string keys. The public constructor sets name and category, write-only properties set the
 * optional elements, and the explicit Plugin methods read each value back by the same key.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;

namespace org.apache.logging.log4j.core.config.plugins
{
	[Modifiers(Modifiers.Final)]
	[Implements(new string[] { "org.apache.logging.log4j.core.config.plugins.Plugin" })]
	[global::System.AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
	public sealed class Plugin_Attribute : AnnotationAttributeBase, org.apache.logging.log4j.core.config.plugins.Plugin
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public Plugin_Attribute(object[] args)
			: this()
		{
			setDefinition(args);
		}

		// Private, so .NET code must supply at least name and category through the public
		// constructor.
		private Plugin_Attribute()
			: base(ClassLiteral<org.apache.logging.log4j.core.config.plugins.Plugin>.Value)
		{
		}

		[HideFromJava]
		public Plugin_Attribute(string name, string category)
			: this()
		{
			// Each key written here is the one the Plugin method of the same name reads back.
			setValue("name", name);
			setValue("category", category);
		}

		string Plugin.name()
		{
			return (string)getValue("name");
		}

		string Plugin.category()
		{
			return (string)getValue("category");
		}

		string Plugin.elementType()
		{
			return (string)getValue("elementType");
		}

		// Write-only; the value is read through Plugin.elementType.
		[HideFromJava]
		public string elementType
		{
			[HideFromJava]
			set
			{
				setValue("elementType", value);
			}
		}

		bool Plugin.printObject()
		{
			// Boolean elements are read with getBooleanValue, while string elements are read with
			// a cast.
			return getBooleanValue("printObject");
		}

		[HideFromJava]
		public bool printObject
		{
			[HideFromJava]
			set
			{
				setValue("printObject", value);
			}
		}

		bool Plugin.deferChildren()
		{
			return getBooleanValue("deferChildren");
		}

		[HideFromJava]
		public bool deferChildren
		{
			[HideFromJava]
			set
			{
				setValue("deferChildren", value);
			}
		}
	}
}
