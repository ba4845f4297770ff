/*
 * Lets C# code put the RpcValueTranslation annotation on a method or type, and reads back its
 * three elements through the annotation interface: the translation flag, the version and the
 * automatic file transfer switch. The flag is set through a constructor and the other two through
 * settable properties. C# attribute syntax only accepts named arguments that are public writable
 * properties or fields.
 */
using System;

namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// .NET attribute form of the RpcValueTranslation annotation on methods and interfaces. Elements
	/// that are not given answer with the defaults that RpcValueTranslation declares: translation
	/// on, no automatic file transfer, version 0.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.annotation.RpcValueTranslation" }), global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	public sealed class RpcValueTranslationAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::de.cyteren.com.rpc.annotation.RpcValueTranslation
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public RpcValueTranslationAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		public RpcValueTranslationAttribute() : base(global::IKVM.Runtime.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcValueTranslation>.Value)
		{
		}

		// [RpcValueTranslation(false)] stores false in the translation flag, which switches
		// translation off for that method or type.
		[global::IKVM.Attributes.HideFromJava]
		public RpcValueTranslationAttribute(bool value) : this()
		{
			setValue("value", value);
		}

		// Named argument forms, as in [RpcValueTranslation(version = 30, automaticFileTransfer = true)].
		public int version
		{
			// The getter goes through the explicit interface method rather than reading the base
			// directly, so the property and the annotation interface always give the same answer,
			// default included.
			get { return ((global::de.cyteren.com.rpc.annotation.RpcValueTranslation)this).version(); }
			// The element is stored under the same name that the interface method reads with
			// getIntValue; if the two names differed, a value set here would never be seen.
			set { setValue("version", value); }
		}

		public bool automaticFileTransfer
		{
			get { return ((global::de.cyteren.com.rpc.annotation.RpcValueTranslation)this).automaticFileTransfer(); }
			set { setValue("automaticFileTransfer", value); }
		}

		// Reads the switch that the automaticFileTransfer property writes.
		bool global::de.cyteren.com.rpc.annotation.RpcValueTranslation.automaticFileTransfer()
		{
			return getBooleanValue("automaticFileTransfer");
		}

		int global::de.cyteren.com.rpc.annotation.RpcValueTranslation.version()
		{
			return getIntValue("version");
		}

		bool global::de.cyteren.com.rpc.annotation.RpcValueTranslation.value()
		{
			return getBooleanValue("value");
		}
	}
}
