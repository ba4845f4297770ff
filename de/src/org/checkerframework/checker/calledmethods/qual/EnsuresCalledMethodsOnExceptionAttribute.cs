/*
 * Backs the EnsuresCalledMethodsOnException interface as a .NET attribute on methods and
 * constructors, storing its two string arrays in the base under "value" and "methods". The
 * parameterless constructor is private, so C# code must supply both arrays at once, and each
 * interface method casts its stored entry back to string[].
 */
namespace org.checkerframework.checker.calledmethods.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Constructor)]
	public sealed class EnsuresCalledMethodsOnExceptionAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public EnsuresCalledMethodsOnExceptionAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		private EnsuresCalledMethodsOnExceptionAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public EnsuresCalledMethodsOnExceptionAttribute(string[] value, string[] methods)
			: this()
		{
			// These keys must match those read by value() and methods() below, or the getters
			// would not see these arrays.
			base.setValue("value", value);
			base.setValue("methods", methods);
		}

		string[] global::org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException.value()
		{
			return (string[])base.getValue("value");
		}

		string[] global::org.checkerframework.checker.calledmethods.qual.EnsuresCalledMethodsOnException.methods()
		{
			return (string[])base.getValue("methods");
		}
	}
}
