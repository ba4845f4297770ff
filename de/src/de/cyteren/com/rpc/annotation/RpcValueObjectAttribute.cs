/*
 * Lets C# code mark a class or other type, though not a method, with the RpcValueObject
 * annotation. The marker has no elements, so this class stores nothing and implements no
 * accessors. Its public parameterless constructor is what allows the bare form [RpcValueObject].
 */
using System;

namespace de.cyteren.com.rpc.annotation
{
	/// <summary>
	/// .NET attribute form of the RpcValueObject marker on classes.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "de.cyteren.com.rpc.annotation.RpcValueObject" }), global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	public sealed class RpcValueObjectAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::de.cyteren.com.rpc.annotation.RpcValueObject
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public RpcValueObjectAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		public RpcValueObjectAttribute() : base(global::IKVM.Runtime.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcValueObject>.Value)
		{
		}
	}
}
