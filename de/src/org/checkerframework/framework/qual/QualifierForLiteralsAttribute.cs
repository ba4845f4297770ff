/*
 * Maps the QualifierForLiterals annotation to an attribute on interfaces with two elements: a
 * LiteralKind array under "value" and a string array under "stringPatterns". Both are optional
 * from C#, because the parameterless constructor is public; value comes through its own
 * constructor and stringPatterns through a set-only property.
 */
namespace org.checkerframework.framework.qual
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.checkerframework.framework.qual.QualifierForLiterals"
	})]
	[global::System.AttributeUsage(global::System.AttributeTargets.Interface)]
	public sealed class QualifierForLiteralsAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.checkerframework.framework.qual.QualifierForLiterals
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public QualifierForLiteralsAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}

		public QualifierForLiteralsAttribute()
			: base((java.lang.Class)global::IKVM.Runtime.ClassLiteral<global::org.checkerframework.framework.qual.QualifierForLiterals>.Value)
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		public QualifierForLiteralsAttribute(global::org.checkerframework.framework.qual.LiteralKind.__Enum[] value)
			: this()
		{
			// Stored under the key that value() reads and casts to LiteralKind[].
			base.setValue("value", value);
		}

		[global::IKVM.Attributes.HideFromJava]
		public string[] stringPatterns
		{
			[global::IKVM.Attributes.HideFromJava]
			set
			{
				// Shares the "stringPatterns" key with stringPatterns() below.
				base.setValue("stringPatterns", value);
			}
		}

		global::org.checkerframework.framework.qual.LiteralKind[] global::org.checkerframework.framework.qual.QualifierForLiterals.value()
		{
			return (global::org.checkerframework.framework.qual.LiteralKind[])base.getValue("value");
		}

		string[] global::org.checkerframework.framework.qual.QualifierForLiterals.stringPatterns()
		{
			return (string[])base.getValue("stringPatterns");
		}
	}
}
