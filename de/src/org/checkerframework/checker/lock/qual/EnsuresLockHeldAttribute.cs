/*
 * Exposes the EnsuresLockHeld annotation as a .NET attribute that AttributeUsage restricts to
 * methods and constructors. It has one string-array element, value, which the base keeps under the
 * key "value".
 */
using System;
using System.Runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.@internal;
using ikvm;
using ikvm.lang;

namespace org.checkerframework.checker.@lock.qual
{
	[Modifiers(Modifiers.Final)]
	[ImplementsAttribute(new string[]{"org.checkerframework.checker.lock.qual.EnsuresLockHeld"})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Constructor)]
	public sealed class EnsuresLockHeldAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.@lock.qual.EnsuresLockHeld
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public EnsuresLockHeldAttribute(object[] a) : this()     { base.setDefinition(a); }
		// Private: the only public constructors are the element-array one and the string[] one, so
		// the lock expressions come from one of those.
		private EnsuresLockHeldAttribute() : base((java.lang.Class)IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.@lock.qual.EnsuresLockHeld>.Value) { }
		[HideFromJava]
		public EnsuresLockHeldAttribute(string[] value) : this()     { base.setValue("value", value); }
		#region Interface implementation for 'org.checkerframework.checker.lock.qual.EnsuresLockHeld'

		string[] global::org.checkerframework.checker.@lock.qual.EnsuresLockHeld.value()
		{
			// Reads back the entry stored under "value"; the cast expects a string array.
			return (string[])base.getValue("value");
		}
		#endregion
	}
}
