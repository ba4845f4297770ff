/*
 * Marker attribute for classes, structs, enums, interfaces and delegates that stands for the
 * UIType annotation and carries no elements.
 */
namespace org.checkerframework.checker.guieffect.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.checkerframework.checker.guieffect.qual.UIType"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum
|global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
	public sealed class UITypeAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.checker.guieffect.qual.UIType
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public UITypeAttribute(object[] a)
			: this()
		{
			// Applied only after this() passes the UIType class to the base, so the definition
			// lands on an instance already tied to its annotation.
			base.setDefinition(a);
		}

		public UITypeAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.checker.guieffect.qual.UIType>.Value)
		{
		}
	}
}
