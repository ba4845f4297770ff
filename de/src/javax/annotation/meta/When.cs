using System;

namespace javax.annotation.meta
{
	/// <summary>
	/// Java enum of JSR-305 type qualifiers: whether a value always, maybe or never has the
	/// qualified property, or whether that is unknown.
	/// </summary>
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Ljavax/annotation/meta/When;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[Serializable]
	public sealed class When : global::java.lang.Enum
	{
		public static readonly When ALWAYS = new When("ALWAYS", 0);
		public static readonly When UNKNOWN = new When("UNKNOWN", 1);
		public static readonly When MAYBE = new When("MAYBE", 2);
		public static readonly When NEVER = new When("NEVER", 3);

		// In ordinal order; values() hands out copies.
		private static readonly When[] allValues = new When[] { ALWAYS, UNKNOWN, MAYBE, NEVER };

		private When(string name, int ordinal) : base(name, ordinal)
		{
		}

		public static When[] values()
		{
			return (When[])allValues.Clone();
		}

		public static When valueOf(string name)
		{
			return (When)global::java.lang.Enum.valueOf(global::IKVM.Runtime.ClassLiteral<When>.Value, name);
		}

		// The .NET form of the constants, for attribute arguments; same names and order.
		[global::IKVM.Attributes.HideFromJava]
		[Serializable]
		public enum __Enum
		{
			ALWAYS,
			UNKNOWN,
			MAYBE,
			NEVER
		}
	}
}
