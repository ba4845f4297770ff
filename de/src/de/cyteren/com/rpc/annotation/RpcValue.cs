/*
 * Declares a runtime-retained, documented and inherited Java annotation for fields. It carries a
 * value type choice, a string and a pair of int version bounds, and each of these has a default,
 * so the bare annotation is valid.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.annotation
{
	// This class is a .NET compatible description of the Java RpcValue annotation interface
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcValueAttribute")]
	[global::java.lang.annotation.Documented(new object[] { (byte)64, "Ljava/lang/annotation/Documented;" })]
	[global::java.lang.annotation.Inherited(new object[] { (byte)64, "Ljava/lang/annotation/Inherited;" })]
	[global::java.lang.annotation.Retention(new object[] { (byte)64, "Ljava/lang/annotation/Retention;", "value", new object[] { (byte)101, "Ljava/lang/annotation/RetentionPolicy, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "RUNTIME" } })]
	[global::java.lang.annotation.Target(new object[] { (byte)64, "Ljava/lang/annotation/Target;", "value", new object[]
	{
		(byte)91,
		new object[] { (byte)101, "Ljava/lang/annotation/ElementType, IKVM/Java, Version=8/7/0/0, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "FIELD" }
	} })]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"java.lang.annotation.Annotation"
	})]
	public interface RpcValue : global::java.lang.annotation.Annotation
	{
		// When the annotation omits rpcType, it reads as the Automatic constant of RpcValueType.
		[global::IKVM.Attributes.AnnotationDefault(new object[] { (byte)101, "Lde/cyteren/com/rpc/annotation/RpcValueType;", "Automatic" })]
		global::de.cyteren.com.rpc.annotation.RpcValueType rpcType();
		
		[global::IKVM.Attributes.AnnotationDefault("")]
		string value();
		
		// minVersion defaults to 0 and maxVersion to 0x7FFFFFFF, so the two defaults together run
		// from 0 to the largest Java int.
		[global::IKVM.Attributes.AnnotationDefault(0)]
		int minVersion();
		
		// 0x7FFFFFFF is Integer.MAX_VALUE, 2147483647, so no int version can be greater than this
		// default.
		[global::IKVM.Attributes.AnnotationDefault(0x7FFFFFFF)]
		int maxVersion();
	}
}
