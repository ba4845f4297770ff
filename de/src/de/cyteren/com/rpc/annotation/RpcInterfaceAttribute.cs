/*
 * Lets C# code put the RpcInterface annotation on a class, interface or other type, though not on
 * a method, and reads its string element back through the annotation interface. The parameterless
 * constructor is private, so C# code must either give the name, as in [RpcInterface("Calc")], or
 * use the object-array form.
 */
using System;

namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// .NET attribute form of the RpcInterface annotation; its value is the name under which the
	/// interface is known on the wire.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.annotation.RpcInterface" }), global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	public sealed class RpcInterfaceAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::de.cyteren.com.rpc.annotation.RpcInterface
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public RpcInterfaceAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		private RpcInterfaceAttribute() : base(global::IKVM.Runtime.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcInterface>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public RpcInterfaceAttribute(string value) : this()
		{
			setValue("value", value);
		}

		string global::de.cyteren.com.rpc.annotation.RpcInterface.value()
		{
			// getValue returns an object, so the stored name is cast to string here.
			return (string)getValue("value");
		}
	}
}
