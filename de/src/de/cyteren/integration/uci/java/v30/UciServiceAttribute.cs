/*
 * Lets .NET code attach the UciService annotation to a class, struct, enum, interface or delegate,
 * and lets Java-side code read its value back through the UciService interface. Both public
 * constructors first chain to the private one, which ties the base to the UciService class
 * literal, and only then store values.
 */
using System;

namespace de.cyteren.integration.uci.java.v30
{
	/// <summary>
	/// .NET attribute form of the UciService annotation; its value is the UCI service name that
	/// UciServices reads from a service interface.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "de.cyteren.integration.uci.java.v30.UciService" }), global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	public sealed class UciServiceAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::de.cyteren.integration.uci.java.v30.UciService
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public UciServiceAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		private UciServiceAttribute() : base(global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.UciService>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public UciServiceAttribute(string value) : this()
		{
			// Stored under the key "value", the same key the interface method reads, so renaming
			// one side breaks the other.
			setValue("value", value);
		}

		string global::de.cyteren.integration.uci.java.v30.UciService.value()
		{
			return (string)getValue("value");
		}
	}
}
