/*
 * Represents the Java EnsuresQualifierIf annotation as a method-only .NET attribute with three
 * elements: result, expression and qualifier, each stored by name in the base. It follows the same
 * pattern as EnsuresPresentIfAttribute but adds a class-valued qualifier. The qualifier arrives as
 * a System.Type and is read back by casting to java.lang.Class.
 */
#nullable enable

using java.lang;
using ikvm.extensions;
using IKVM.Runtime;
using System;

namespace org.checkerframework.framework.qual
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.checkerframework.framework.qual.EnsuresQualifierIf" })]
    [global::System.AttributeUsage(AttributeTargets.Method)]
	public sealed class EnsuresQualifierIfAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.framework.qual.EnsuresQualifierIf
	{
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public EnsuresQualifierIfAttribute(object[] a) : this()
		{
			setDefinition(a);
		}
		// This constructor is private, so callers must use the definition array or the
		// three-argument constructor.
		private EnsuresQualifierIfAttribute() : base(ClassLiteral<EnsuresQualifierIf>.Value)
		{
		}
		[global::IKVM.Attributes.HideFromJava]
		public EnsuresQualifierIfAttribute(bool result, string[] expression, global::System.Type qualifier) : this()
		{
			setValue("result", result);
			setValue("expression", expression);
			setValue("qualifier", qualifier);
		}
		bool EnsuresQualifierIf.result()
		{
			// Uses getBooleanValue for the bool element instead of getValue plus a cast.
			return getBooleanValue("result");
		}

		string[] EnsuresQualifierIf.expression()
		{
			return (string[])getValue("expression");
		}

		// Casts the stored qualifier entry to java.lang.Class, although the constructor took a
		// System.Type.
		global::java.lang.Class EnsuresQualifierIf.qualifier()
		{
			return (global::java.lang.Class)getValue("qualifier");
		}
	} /* annotation EnsuresQualifierIf */
}
