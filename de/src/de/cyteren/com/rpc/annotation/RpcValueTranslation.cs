/*
 * Declares a runtime-retained Java annotation for methods and types with three members: a boolean
 * value, a boolean automaticFileTransfer and an int version. Named constants on the interface hold
 * the same values as the member defaults. A nested __Fields class repeats those constants for .NET
 * code.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.annotation
{
	// This class is a .NET compatible description of the Java RpcValueTranslation annotation interface
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Abstract | global::IKVM.Attributes.Modifiers.Interface | global::IKVM.Attributes.Modifiers.Annotation)]
	[global::IKVM.Attributes.AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcValueTranslationAttribute")]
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
	public interface RpcValueTranslation : global::java.lang.annotation.Annotation
	{
		// These constants equal the AnnotationDefault values below: DEFAULT_BEHAVIOUR matches
		// value(), DEFAULT_AUTOMATIC_FILE_TRANSFER matches automaticFileTransfer(), and
		// DEFAULT_VERSION matches version(). Nothing links a constant to its default, so a change
		// to one has to be made to the other by hand.
		public const bool DEFAULT_BEHAVIOUR = true;
		public const bool DEFAULT_AUTOMATIC_FILE_TRANSFER = false;
		public const int DEFAULT_VERSION = 0;
		
		[global::IKVM.Attributes.AnnotationDefault(false)]
		bool automaticFileTransfer();
		
		[global::IKVM.Attributes.AnnotationDefault(0)]
		int version();
		
		[global::IKVM.Attributes.AnnotationDefault(true)]
		bool value();
		
		// Hidden from Java, this class holds copies of the three constants for .NET callers. It
		// must be kept in step with the interface constants above, since nothing links them.
		[global::IKVM.Attributes.HideFromJava]
		public static class __Fields
		{
			public const bool DEFAULT_BEHAVIOUR = true;
			public const bool DEFAULT_AUTOMATIC_FILE_TRANSFER = false;
			public const int DEFAULT_VERSION = 0;
		}
	}
}
