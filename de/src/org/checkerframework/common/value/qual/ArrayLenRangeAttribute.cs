/*
 * Exposes the ArrayLenRange annotation as a .NET attribute with two int elements, from and to.
 * Each element can be reached two ways: through the Java interface method, and through a C#
 * property hidden from Java. Both ways read and write the same named entry in the base.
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
	[ImplementsAttribute(new string[]{"org.checkerframework.common.value.qual.ArrayLenRange"})]
	[global::System.AttributeUsage(0)]
	public sealed class ArrayLenRangeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.common.value.qual.ArrayLenRange
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public ArrayLenRangeAttribute(object[] a) : this()     { base.setDefinition(a); }
		public ArrayLenRangeAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.common.value.qual.ArrayLenRange>.Value) { }
		#region Interface implementation for 'org.checkerframework.common.value.qual.ArrayLenRange'

		int global::org.checkerframework.common.value.qual.ArrayLenRange.from()
		{
			// Reads the same "from" entry that the property's setter writes.
			return getIntValue("from");
		}
		[HideFromJava]
		public int from { [HideFromJava] get { return getIntValue("from"); } [HideFromJava] set { base.setValue("from", value); } }
		int global::org.checkerframework.common.value.qual.ArrayLenRange.to()
		{
			return getIntValue("to");
		}
		[HideFromJava]
		public int to { [HideFromJava] get { return getIntValue("to"); } [HideFromJava] set { base.setValue("to", value); } }
		#endregion
	}
}
