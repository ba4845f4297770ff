/*
 * Represents the ConditionalPostconditionAnnotation annotation as an attribute on interfaces with
 * one element, qualifier, given in .NET as a System.Type and returned to Java as a
 * java.lang.Class.
 */
namespace org.checkerframework.framework.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.checkerframework.framework.qual.ConditionalPostconditionAnnotation"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Interface)]
	public sealed class ConditionalPostconditionAnnotationAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.framework.qual.ConditionalPostconditionAnnotation
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ConditionalPostconditionAnnotationAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		// Private, so C# code has to name the qualifier through the Type constructor.
		private ConditionalPostconditionAnnotationAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.framework.qual.ConditionalPostconditionAnnotation>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public ConditionalPostconditionAnnotationAttribute(global::System.Type qualifier)
			: this()
		{
			// Kept under "qualifier", the key that qualifier() reads back, so the two strings must
			// agree.
			base.setValue("qualifier", qualifier);
		}

		global::java.lang.Class global::org.checkerframework.framework.qual.ConditionalPostconditionAnnotation.qualifier()
		{
			return (global::java.lang.Class)base.getValue("qualifier");
		}
	}
}
