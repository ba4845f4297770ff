/*
 * Declares a runtime-retained, documented and inherited Java annotation that applies to methods
 * only and has the same shape as RpcInterface, a single string member. Java annotation inheritance
 * covers classes and not methods, so the Inherited marker does not change where this annotation is
 * found.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.annotation
{
	// This class is a .NET compatible description of the Java RpcProcedure annotation interface
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcProcedureAttribute")]
	[global::java.lang.annotation.Documented(new object[] { (byte)64, "Ljava/lang/annotation/Documented;" })]
	[global::java.lang.annotation.Inherited(new object[] { (byte)64, "Ljava/lang/annotation/Inherited;" })]
	[global::java.lang.annotation.Retention(new object[] { (byte)64, "Ljava/lang/annotation/Retention;", "value", new object[] { (byte)101, "Ljava/lang/annotation/RetentionPolicy, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "RUNTIME" } })]
	[global::java.lang.annotation.Target(new object[] { (byte)64, "Ljava/lang/annotation/Target;", "value", new object[]
	{
		(byte)91,
		new object[] { (byte)101, "Ljava/lang/annotation/ElementType, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "METHOD" }
	} })]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"java.lang.annotation.Annotation"
	})]
	public interface RpcProcedure : global::java.lang.annotation.Annotation
	{
		// Required string member with no default, so each annotated method must give a value.
		string value();
	}
}
