/*
 * Defines a Java-style enum with the two constants oldId and newId, each a singleton derived from
 * java.lang.Enum that also carries a java.lang.Class, here String for both. The static constructor
 * creates oldId (ordinal 0) and then newId (ordinal 1), and then stores them in _values. values()
 * returns a copy of that array, valueOf finds a constant by name, and the public properties read
 * the internal fields. __Enum gives .NET code the same ordinals as numbers.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.values
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/CallIdChangesProperties;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Super)]
	[Serializable]
	public sealed class CallIdChangesProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Every read returns the one instance in _oldId; HideFromJava keeps this getter out of the
		/// Java view.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static CallIdChangesProperties oldId
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _oldId; }
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static CallIdChangesProperties newId
		{
			[global::IKVM.Attributes.HideFromJava]
			get{ return _newId; }
		}
		
		/// <summary>
		/// Calling this empty method is enough to make the static constructor run, so oldId, newId
		/// and _values are set up before the next line of the caller.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void InitializeEnumConstants()
		{
		}
		
		/// <summary>
		/// Only this class can call the constructor. The name and ordinal are passed to
		/// java.lang.Enum unchanged, and p2 is kept in type for getType.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.MethodParameters(new[]{ global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.None })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]{ 159, 168, 106, 103 })]
		private CallIdChangesProperties(string p0, int p1, global::java.lang.Class p2)
			: base(p0, p1)
		{
			type = p2;
			// Keeps this instance reachable to the end of the constructor.
			global::System.GC.KeepAlive(this);
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(17)]
		private static CallIdChangesProperties[] createValues()
		{
			// The position in the array equals the ordinal: index 0 is _oldId and index 1 is
			// _newId. It must run after both fields are assigned.
			return new[]{ _oldId, _newId };
		}
		
		[global::IKVM.Attributes.LineNumberTable(17)]
		public static CallIdChangesProperties[] values()
		{
			// Each call returns a fresh array of length 2, so a caller that changes it does not
			// affect later calls.
			return (CallIdChangesProperties[])_values.Clone();
		}
		
		[global::IKVM.Attributes.MethodParameters(new[] { global::IKVM.Attributes.Modifiers.Mandated })]
		[global::IKVM.Attributes.LineNumberTable(17)]
		public static CallIdChangesProperties valueOf(string a)
		{
			// The lookup is exact and case-sensitive: "newId" gives _newId, while "newid" or an
			// unknown name throws IllegalArgumentException.
			return (CallIdChangesProperties)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<CallIdChangesProperties>.Value, a);
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			// Both constants were created with String, so the result is the same class whichever
			// constant is asked.
			return type;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[]{ 159, 161, 181, 245, 59 })]
		static CallIdChangesProperties()
		{
			_oldId = new global::de.cyteren.integration.uci.java.v30.values.CallIdChangesProperties("oldId", 0, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			_newId = new global::de.cyteren.integration.uci.java.v30.values.CallIdChangesProperties("newId", 1, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.String>.Value);
			// Must follow the two assignments above, or the array would contain nulls.
			_values = createValues();
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CallIdChangesProperties _oldId;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static CallIdChangesProperties _newId;
		[global::IKVM.Attributes.Signature("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.values.CallIdChangesProperties[] _values;
		
		[Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
		{
			/// <summary>
			/// The values match the ordinals, 0 for oldId and 1 for newId, so either numbering can
			/// be converted to the other.
			/// </summary>
			oldId = 0,
			newId = 1,
		}
	}
}
