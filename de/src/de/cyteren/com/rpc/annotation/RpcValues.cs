/*
 * Declares a runtime-retained, documented and inherited Java annotation for fields whose only
 * member is an array of RpcValue. This lets one field carry several RpcValue entries, each with
 * its own type, string and version bounds.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.annotation
{
	// This class is a .NET compatible description of the Java RpcValues annotation interface
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcValuesAttribute")]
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
	public interface RpcValues : global::java.lang.annotation.Annotation
	{
		// No default is given, so every use must list its entries. An empty array is still a legal
		// value.
		global::de.cyteren.com.rpc.annotation.RpcValue[] value();
	}
}
