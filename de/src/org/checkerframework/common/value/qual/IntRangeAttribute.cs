/*
 * Exposes the IntRange annotation as a .NET attribute with two long elements, from and to. Each
 * element can be read through the Java interface method and set through a C# property hidden from
 * Java; both use the same named entry in the base.
 */
using System;
using System.Runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace org.checkerframework.common.value.qual
{
	[Modifiers(Modifiers.Final)]
	[ImplementsAttribute(new string[]{"org.checkerframework.common.value.qual.IntRange"})]
	[global::System.AttributeUsage(0)]
	public sealed class IntRangeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.value.qual.IntRange
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public IntRangeAttribute(object[] a) : this()     { base.setDefinition(a); }
		public IntRangeAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.common.value.qual.IntRange>.Value) { }
		#region Interface implementation for 'org.checkerframework.common.value.qual.IntRange'

		long global::org.checkerframework.common.value.qual.IntRange.from()
		{
			// Reads the same "from" entry that the property's setter writes, as a long.
			return getLongValue("from");
		}
		[HideFromJava]
		public long from { [HideFromJava] get { return getLongValue("from"); } [HideFromJava] set { base.setValue("from", value); } }
		long global::org.checkerframework.common.value.qual.IntRange.to()
		{
			return getLongValue("to");
		}
		[HideFromJava]
		public long to { [HideFromJava] get { return getLongValue("to"); } [HideFromJava] set { base.setValue("to", value); } }
		#endregion
	}
}
