// Stand-in for the IKVM runtime: the metadata attributes that IKVM puts on converted Java code (IKVM.Attributes).
using System;

namespace IKVM.Attributes
{
	/// <summary>Java access and property flags of a class, member or parameter (the class file's bits).</summary>
	[Flags]
	public enum Modifiers : short
	{
		None = 0,
		Public = 0x0001,
		Private = 0x0002,
		Protected = 0x0004,
		Static = 0x0008,
		Final = 0x0010,
		Super = 0x0020,
		Synchronized = 0x0020,
		Volatile = 0x0040,
		Bridge = 0x0040,
		Transient = 0x0080,
		VarArgs = 0x0080,
		Native = 0x0100,
		Interface = 0x0200,
		Abstract = 0x0400,
		Strictfp = 0x0800,
		Synthetic = 0x1000,
		Annotation = 0x2000,
		Enum = 0x4000,
		Mandated = unchecked((short)0x8000),
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(Modifiers modifiers) { Modifiers = modifiers; }
		public Modifiers Modifiers { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SignatureAttribute : Attribute
	{
		public SignatureAttribute(string signature) { Signature = signature; }
		public string Signature { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(ushort lineNumber) { LineNumber = lineNumber; }
		public LineNumberTableAttribute(int lineNumber) { LineNumber = lineNumber; }
		public LineNumberTableAttribute(byte[] table) { Table = table; }
		public int LineNumber { get; }
		public byte[] Table { get; }
	}

	/// <summary>Marks a member that Java code does not see (the .NET-only side of a converted class).</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class HideFromJavaAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ThrowsAttribute : Attribute
	{
		public ThrowsAttribute(params string[] classes) { Classes = classes; }
		public string[] Classes { get; }
	}

	/// <summary>Java names of the interfaces a converted class implements.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class ImplementsAttribute : Attribute
	{
		public ImplementsAttribute(string[] interfaces) { Interfaces = interfaces; }
		public string[] Interfaces { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class MethodParametersAttribute : Attribute
	{
		public MethodParametersAttribute(Modifiers[] modifiers) { Modifiers = modifiers; }
		public Modifiers[] Modifiers { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class InnerClassAttribute : Attribute
	{
		public InnerClassAttribute() { }
		public InnerClassAttribute(string innerClassName, Modifiers modifiers) { InnerClassName = innerClassName; Modifiers = modifiers; }
		public string InnerClassName { get; }
		public Modifiers Modifiers { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class EnclosingMethodAttribute : Attribute
	{
		public EnclosingMethodAttribute(string className, string methodName, string signature)
		{
			ClassName = className; MethodName = methodName; Signature = signature;
		}
		public string ClassName { get; }
		public string MethodName { get; }
		public string Signature { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SourceFileAttribute : Attribute
	{
		public SourceFileAttribute(string file) { SourceFile = file; }
		public string SourceFile { get; }
	}

	/// <summary>On a Java annotation interface: names the .NET attribute class that stands for it.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class AnnotationAttributeAttribute : Attribute
	{
		public AnnotationAttributeAttribute(string attributeType) { AttributeType = attributeType; }
		public string AttributeType { get; }
	}

	/// <summary>On a method of a Java annotation interface: the element's default value, in the encoded form.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class AnnotationDefaultAttribute : Attribute
	{
		public AnnotationDefaultAttribute(object defaultValue) { Value = defaultValue; }
		public object Value { get; }
	}
}
