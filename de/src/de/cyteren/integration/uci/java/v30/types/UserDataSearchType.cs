/*
 * Defines a closed set of five search kinds as a Java-style enum class: each constant is an
 * instance with a name and ordinal, created once in the static constructor. Callers reach the
 * constants through the PascalCase static properties, list them with values(), or look one up by
 * its Java name with valueOf. The nested __Enum repeats the same five names with matching numbers,
 * so a constant's ordinal lines up with the __Enum member of the same name.
 */
using System;

namespace de.cyteren.integration.uci.java.v30.types
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/types/UserDataSearchType;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::System.Serializable]
	public sealed class UserDataSearchType : global::java.lang.Enum
	{
		/// <summary>
		/// Backing field for SearchByName; the static constructor creates it with the Java name
		/// "SearchByName" and ordinal 0, which name() and valueOf go by.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType searchByName;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType searchByEmail;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType searchByPhoneNumber;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType searchByJabberId;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType searchByAccountId;
		
		/// <summary>
		/// Master array in ordinal order, kept private so values() can hand out copies instead of
		/// this array.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType[] allValues;
		
		/// <summary>
		/// Empty body; calling it runs the static constructor if it has not run yet, because the
		/// first access to any static member of the class triggers that constructor.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName()]
		public static void triggerClassInit()
		{
		}
		
		/// <summary>
		/// Private, so only this class can create instances, and the static constructor creates
		/// exactly five; name and ordinal are passed on to java.lang.Enum.
		/// </summary>
		[global::IKVM.Attributes.Signature("()V")]
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Synthetic, global::IKVM.Attributes.Modifiers.Synthetic })]
		[global::IKVM.Attributes.LineNumberTable(10)]
		private UserDataSearchType(string name, int ordinal) : 
				base(name, ordinal)
		{
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Reads the five static fields, so it would return nulls if called before they are
		/// assigned; the static constructor calls it last for that reason.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::IKVM.Attributes.LineNumberTable(10)]
		private static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType[] createValues()
		{
			return new UserDataSearchType[] { global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType .searchByName, global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType .searchByEmail, global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType .searchByPhoneNumber, global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType .searchByJabberId, global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType .searchByAccountId };
		}
		
		/// <summary>
		/// Returns a clone of allValues, so a caller writing into the result cannot change what
		/// later calls return; for example values()[4] is SearchByAccountId.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(10)]
		public static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType[] values()
		{
			global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType[] result = (global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType[])global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.allValues.Clone();
			return result;
		}
		
		/// <summary>
		/// Delegates to java.lang.Enum.valueOf with this class, which requires the exact Java name:
		/// "SearchByEmail" returns the searchByEmail constant, while "searchByEmail" or an unknown
		/// name raises IllegalArgumentException, and a null name raises NullPointerException.
		/// </summary>
		[global::IKVM.Attributes.MethodParameters(new global::IKVM.Attributes.Modifiers[] { global::IKVM.Attributes.Modifiers.Mandated })]
		[global::IKVM.Attributes.LineNumberTable(10)]
		public static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType valueOf(string name)
		{
			global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType result = null;
			result = (UserDataSearchType)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType>.Value, name);
			return result;
		}
		
		/// <summary>
		/// Order matters: the five constants are assigned first with ordinals 0 to 4, and only then
		/// does createValues copy them into allValues; swapping those steps would fill allValues
		/// with nulls.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 154, 31, 49 })]
		static UserDataSearchType()
		{
			global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.searchByName = new UserDataSearchType("SearchByName", 0);
			global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.searchByEmail = new UserDataSearchType("SearchByEmail", 1);
			global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.searchByPhoneNumber = new UserDataSearchType("SearchByPhoneNumber", 2);
			global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.searchByJabberId = new UserDataSearchType("SearchByJabberId", 3);
			global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.searchByAccountId = new UserDataSearchType("SearchByAccountId", 4);
			global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.allValues = global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.createValues();
		}
		
		/// <summary>
		/// Read-only .NET access to searchByName, hidden from Java callers by HideFromJava; the
		/// other four properties follow the same pattern.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType SearchByName
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
#pragma warning disable 109
				return global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.searchByName;
#pragma warning restore 109
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType SearchByEmail
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
#pragma warning disable 109
				return global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.searchByEmail;
#pragma warning restore 109
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType SearchByPhoneNumber
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
#pragma warning disable 109
				return global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.searchByPhoneNumber;
#pragma warning restore 109
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType SearchByJabberId
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
#pragma warning disable 109
				return global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.searchByJabberId;
#pragma warning restore 109
			}
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType SearchByAccountId
		{
			[global::IKVM.Attributes.HideFromJava()]
			get
			{
#pragma warning disable 109
				return global::de.cyteren.integration.uci.java.v30.types.UserDataSearchType.searchByAccountId;
#pragma warning restore 109
			}
		}
		
		/// <summary>
		/// Plain .NET enum whose numbers equal the constants' ordinals, 0 for SearchByName through
		/// 4 for SearchByAccountId; if a constant is added or reordered, this enum has to change
		/// with it to keep the two in step.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJava()]
		public enum __Enum
		{
			SearchByName = 0,
			SearchByEmail = 1,
			SearchByPhoneNumber = 2,
			SearchByJabberId = 3,
			SearchByAccountId = 4,
		}
	}
}
