using System;

namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// .NET attribute form of the RpcValue annotation on fields, found by reflection through the
	/// interface it implements. Elements that are not given answer with the defaults that RpcValue
	/// declares: Automatic type, the empty name (which means the field name), and versions 0 to
	/// 0x7FFFFFFF.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.annotation.RpcValue" }), global::System.AttributeUsage(global::System.AttributeTargets.Field)]
	public sealed class RpcValueAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::de.cyteren.com.rpc.annotation.RpcValue
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public RpcValueAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		public RpcValueAttribute() : base(global::IKVM.Runtime.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcValue>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public RpcValueAttribute(string value) : this()
		{
			setValue("value", value);
		}

		// Named argument form, as in [RpcValue(minVersion = 30)].
		public int minVersion
		{
			get { return ((global::de.cyteren.com.rpc.annotation.RpcValue)this).minVersion(); }
			set { setValue("minVersion", value); }
		}

		public int maxVersion
		{
			get { return ((global::de.cyteren.com.rpc.annotation.RpcValue)this).maxVersion(); }
			set { setValue("maxVersion", value); }
		}

		global::de.cyteren.com.rpc.annotation.RpcValueType global::de.cyteren.com.rpc.annotation.RpcValue.rpcType()
		{
			return (global::de.cyteren.com.rpc.annotation.RpcValueType)getValue("rpcType");
		}

		string global::de.cyteren.com.rpc.annotation.RpcValue.value()
		{
			return (string)getValue("value");
		}

		int global::de.cyteren.com.rpc.annotation.RpcValue.minVersion()
		{
			return getIntValue("minVersion");
		}

		int global::de.cyteren.com.rpc.annotation.RpcValue.maxVersion()
		{
			return getIntValue("maxVersion");
		}
	}
}
