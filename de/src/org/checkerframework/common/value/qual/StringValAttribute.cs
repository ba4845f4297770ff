/*
 * Carries a string-array element, value, as a sealed .NET attribute; the typed constructor stores
 * the array by key and value() casts it back.
 */
using System;

namespace org.checkerframework.common.value.qual
{
	/// <summary>
	/// The zero target mask admits no declaration, so C# cannot apply it with attribute syntax
	/// despite the typed constructor.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final), global::IKVM.Attributes.Implements(new string[] { "org.checkerframework.common.value.qual.StringVal" }), global::System.AttributeUsage((global::System.AttributeTargets) 0)]
	public sealed class StringValAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.value.qual.StringVal
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public StringValAttribute(object[] a) : this()
		{
			setDefinition(a);
		}

		private StringValAttribute() : base(IKVM.Runtime.ClassLiteral<global::org.checkerframework.common.value.qual.StringVal>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public StringValAttribute(string[] value) : this()
		{
			setValue("value", value);
		}

		string[] global::org.checkerframework.common.value.qual.StringVal.value()
		{
			// A stored value other than a string array throws InvalidCastException here.
			return (string[]) getValue("value");
		}
	}
}
