/*
 * Declares a Java annotation, described to .NET through IKVM attributes, that marks methods and
 * types and stays readable by reflection at run time. It is also documented and inherited, so a
 * subclass of an annotated type reports it too. Its single member names a class bounded by
 * RpcAuthToken.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.annotation
{
	// This class is a .NET compatible description of the Java RpcAuthRequired annotation interface
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcAuthRequiredAttribute")]
	[global::java.lang.annotation.Documented(new object[] { (byte)64, "Ljava/lang/annotation/Documented;" })]
	[global::java.lang.annotation.Inherited(new object[] { (byte)64, "Ljava/lang/annotation/Inherited;" })]
	[global::java.lang.annotation.Retention(new object[] { (byte)64, "Ljava/lang/annotation/Retention;", "value", new object[] { (byte)101, "Ljava/lang/annotation/RetentionPolicy, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "RUNTIME" } })]
	[global::java.lang.annotation.Target(new object[] { (byte)64, "Ljava/lang/annotation/Target;", "value", new object[]
	{
		(byte)91,
		new object[] { (byte)101, "Ljava/lang/annotation/ElementType, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "METHOD" },
		new object[] { (byte)101, "Ljava/lang/annotation/ElementType, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "TYPE" }
	} })]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"java.lang.annotation.Annotation"
	})]
	public interface RpcAuthRequired : global::java.lang.annotation.Annotation
	{
		// Returns a Class that the Java signature restricts to RpcAuthToken or a subtype,
		// defaulting to RpcAuthToken itself when the annotation leaves it out. The .NET return
		// type is the plain java.lang.Class, so C# callers get no compile-time check of that
		// bound.
		[global::IKVM.Attributes.AnnotationDefault(new object[] { (byte)99, "Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;" })]
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		global::java.lang.Class value();
	}
}
