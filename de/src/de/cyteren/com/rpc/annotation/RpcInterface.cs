/*
 * Declares a runtime-retained, documented and inherited Java annotation that applies to types only
 * and has one string member. Reflection code reading it at run time finds it on the annotated type
 * and, because it is inherited, on that type's subclasses as well.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.annotation
{
	// This class is a .NET compatible description of the Java RpcInterface annotation interface
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcInterfaceAttribute")]
	[global::java.lang.annotation.Documented(new object[] { (byte)64, "Ljava/lang/annotation/Documented;" })]
	[global::java.lang.annotation.Inherited(new object[] { (byte)64, "Ljava/lang/annotation/Inherited;" })]
	[global::java.lang.annotation.Retention(new object[] { (byte)64, "Ljava/lang/annotation/Retention;", "value", new object[] { (byte)101, "Ljava/lang/annotation/RetentionPolicy, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "RUNTIME" } })]
	[global::java.lang.annotation.Target(new object[] { (byte)64, "Ljava/lang/annotation/Target;", "value", new object[]
	{
		(byte)91,
		new object[] { (byte)101, "Ljava/lang/annotation/ElementType, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "TYPE" }
	} })]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"java.lang.annotation.Annotation"
	})]
	public interface RpcInterface : global::java.lang.annotation.Annotation
	{
		// This member has no AnnotationDefault, unlike the members of RpcValue, so every use of
		// the annotation must supply the string.
		string value();
	}
}
