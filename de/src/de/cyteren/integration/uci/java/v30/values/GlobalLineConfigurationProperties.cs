/*
 * Defines two Java-style enumerations of property keys, one for global line configuration and one
 * for group settings, both built on java.lang.Enum. Each constant carries the Java class of the
 * value expected for that key: String, List or Boolean. getType returns that class. Each static
 * constructor creates the instances with ordinals counting up from 0, stores the value class in
 * the private type field, and then snapshots them into allValues through createValues. values()
 * returns copies of that snapshot, and valueOf resolves a constant by its lower-camel-case name.
 */
#pragma warning disable 1591, 0626, 0169, 0649

namespace de.cyteren.integration.uci.java.v30.values
{
	/// <summary>
	/// Keys for line-wide settings. The static constructor pairs each key with the Java class for
	/// its value: the first five take strings and the last three take lists.
	/// </summary>
	[global::System.Serializable]
	[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/GlobalLineConfigurationPro" +
		"perties;>;")]
	[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4031)]
	public sealed class GlobalLineConfigurationProperties : global::java.lang.Enum
	{
		/// <summary>
		/// .NET mirror of the eight keys, numbered implicitly from 0 in declaration order, so it
		/// matches the ordinals in the static constructor. For example, serviceNumbers is 7 in both
		/// places.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJavaAttribute]
		public enum __Enum
		{
			countryCode,
			areaCode,
			deposit,
			externalPrefix,
			country,
			localInternalNumberBlocks,
			federationInternalNumberBlocks,
			serviceNumbers
		}

		/// <summary>
		/// One field per key holding its single instance. Each field stays null until the static
		/// constructor runs.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties countryCodeValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties areaCodeValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties depositValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties externalPrefixValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties countryValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties localInternalNumberBlocksValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties federationInternalNumberBlocksValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties serviceNumbersValue;
		/// <summary>
		/// Value class for this key, set once in the constructor. It is read only through getType.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;
		/// <summary>
		/// Master array in ordinal order. It is private and copied by values(), so callers never
		/// hold the original.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x101A)]
		private static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties[] allValues;

		/// <summary>
		/// Private, so the static constructor alone creates the eight instances. The base
		/// constructor records the name and ordinal, and this constructor adds the value class.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] { unchecked((global::IKVM.Attributes.Modifiers)(0x1000)), unchecked((global::IKVM.Attributes.Modifiers)(0x1000)), unchecked((global::IKVM.Attributes.Modifiers)(0x0000)) })]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 165, 106, 103 })]
		private GlobalLineConfigurationProperties(string name, int ordinal, global::java.lang.Class valueType) : base(name, ordinal)
		{
			de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties @__this = this;
			// The class passed in here is what getType later reports for this key.
			this.type = valueType;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Reads the eight fields in ordinal order, so index i holds ordinal i. It must run after
		/// all fields are assigned, or the array would contain nulls.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x100A)]
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)11)]
		private static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties[] createValues()
		{
			return new de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties[] { countryCodeValue, areaCodeValue, depositValue, externalPrefixValue, countryValue, localInternalNumberBlocksValue, federationInternalNumberBlocksValue, serviceNumbersValue };
		}

		/// <summary>
		/// Shallow copy: a new array whose elements are the same instances as the fields.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)11)]
		public static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties[] values()
		{
			return (de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties[])allValues.Clone();
		}

		/// <summary>
		/// The lookup goes by the exact constructor name, which is lower camel case here. For
		/// example, "countryCode" matches the countryCodeValue instance, while "COUNTRY_CODE" does
		/// not match it.
		/// </summary>
		[global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] { unchecked((global::IKVM.Attributes.Modifiers)(0x8000)) })]
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)11)]
		public static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties valueOf(string name)
		{
			return (de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties>.Value, name);
		}

		/// <summary>
		/// Tells a caller which kind of value belongs to this key. For example, areaCode reports
		/// the string class and localInternalNumberBlocks reports java.util.List.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return type;
		}

		/// <summary>
		/// Runs once, before the first use of the type. It creates ordinals 0 to 7 and fills
		/// allValues last.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 154, 117, 117, 117, 117, 117, 117, 117, 245, 56 })]
		static GlobalLineConfigurationProperties()
		{
			countryCodeValue = new de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties("countryCode", 0, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<string>.Value);
			areaCodeValue = new de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties("areaCode", 1, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<string>.Value);
			depositValue = new de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties("deposit", 2, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<string>.Value);
			externalPrefixValue = new de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties("externalPrefix", 3, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<string>.Value);
			countryValue = new de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties("country", 4, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<string>.Value);
			// Only the raw List class is stored, so the element type of these number-block lists
			// is not recorded here.
			localInternalNumberBlocksValue = new de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties("localInternalNumberBlocks", 5, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.util.List>.Value);
			federationInternalNumberBlocksValue = new de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties("federationInternalNumberBlocks", 6, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.util.List>.Value);
			serviceNumbersValue = new de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties("serviceNumbers", 7, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.util.List>.Value);
			// Must remain last, because createValues copies the fields as they are at this point.
			allValues = createValues();
		}

		/// <summary>
		/// Empty by design. Calling it runs the static constructor if that has not happened yet.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void triggerStaticInitializer()
		{
		}

		/// <summary>
		/// Each property returns the shared instance from its field, so repeated reads give the
		/// same object. HideFromJava keeps these getters out of the Java view.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties countryCode
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return countryCodeValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties areaCode
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return areaCodeValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties deposit
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return depositValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties externalPrefix
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return externalPrefixValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties country
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return countryValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties localInternalNumberBlocks
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return localInternalNumberBlocksValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties federationInternalNumberBlocks
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return federationInternalNumberBlocksValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GlobalLineConfigurationProperties serviceNumbers
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return serviceNumbersValue;
			}
		}
	}

	/// <summary>
	/// Keys for group settings, built the same way. Among them, loggedOn is the one key whose value
	/// class is Boolean.
	/// </summary>
	[global::System.Serializable]
	[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/GroupSettingProperties;>" +
		";")]
	[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4031)]
	public sealed class GroupSettingProperties : global::java.lang.Enum
	{
		/// <summary>
		/// .NET mirror of the five keys, numbered 0 to 4 in declaration order to match the static
		/// constructor.
		/// </summary>
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJavaAttribute]
		public enum __Enum
		{
			id,
			name,
			loggedOn,
			logonId,
			phoneNumbers
		}

		/// <summary>
		/// One field per key, each null until the static constructor assigns it.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties idValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties nameValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties loggedOnValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties logonIdValue;
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		internal static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties phoneNumbersValue;
		/// <summary>
		/// Value class for this key, set once in the constructor and read through getType.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Class<*>;")]
		private global::java.lang.Class type;
		/// <summary>
		/// Master array of the five instances in ordinal order, handed out only as copies.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x101A)]
		private static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties[] allValues;

		/// <summary>
		/// Private, so only the static constructor creates instances. It stores the name, the
		/// ordinal and the value class.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] { unchecked((global::IKVM.Attributes.Modifiers)(0x1000)), unchecked((global::IKVM.Attributes.Modifiers)(0x1000)), unchecked((global::IKVM.Attributes.Modifiers)(0x0000)) })]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 183, 106, 103 })]
		private GroupSettingProperties(string name, int ordinal, global::java.lang.Class valueType) : base(name, ordinal)
		{
			de.cyteren.integration.uci.java.v30.values.GroupSettingProperties @__this = this;
			this.type = valueType;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Reads the five fields in ordinal order. It runs as the last step of the static
		/// constructor.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x100A)]
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)20)]
		private static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties[] createValues()
		{
			return new de.cyteren.integration.uci.java.v30.values.GroupSettingProperties[] { idValue, nameValue, loggedOnValue, logonIdValue, phoneNumbersValue };
		}

		/// <summary>
		/// Returns a new array on each call. It holds the same instances as the fields, so identity
		/// comparisons still hold.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)20)]
		public static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties[] values()
		{
			return (de.cyteren.integration.uci.java.v30.values.GroupSettingProperties[])allValues.Clone();
		}

		/// <summary>
		/// Matches the exact lower-camel-case names. For example, "logonId" yields the logonIdValue
		/// instance, and "loggedOn" is a different key.
		/// </summary>
		[global::IKVM.Attributes.MethodParametersAttribute(new global::IKVM.Attributes.Modifiers[] { unchecked((global::IKVM.Attributes.Modifiers)(0x8000)) })]
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)20)]
		public static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties valueOf(string name)
		{
			return (de.cyteren.integration.uci.java.v30.values.GroupSettingProperties)(object)global::java.lang.Enum.valueOf((global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<de.cyteren.integration.uci.java.v30.values.GroupSettingProperties>.Value, name);
		}

		/// <summary>
		/// Reports the value class for the key: the string class for id, name and logonId,
		/// java.lang.Boolean for loggedOn, and java.util.List for phoneNumbers.
		/// </summary>
		[global::IKVM.Attributes.SignatureAttribute("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getType()
		{
			return type;
		}

		/// <summary>
		/// Runs once and assigns ordinals 0 to 4 before building allValues.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 164, 181, 181, 181, 245, 70, 245, 47 })]
		static GroupSettingProperties()
		{
			idValue = new de.cyteren.integration.uci.java.v30.values.GroupSettingProperties("id", 0, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<string>.Value);
			nameValue = new de.cyteren.integration.uci.java.v30.values.GroupSettingProperties("name", 1, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<string>.Value);
			// Uses the boxed java.lang.Boolean class, not a primitive type, as this key's value
			// class.
			loggedOnValue = new de.cyteren.integration.uci.java.v30.values.GroupSettingProperties("loggedOn", 2, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.lang.Boolean>.Value);
			logonIdValue = new de.cyteren.integration.uci.java.v30.values.GroupSettingProperties("logonId", 3, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<string>.Value);
			// As with the line keys, only the raw List class is stored and the element type is not
			// recorded.
			phoneNumbersValue = new de.cyteren.integration.uci.java.v30.values.GroupSettingProperties("phoneNumbers", 4, (global::java.lang.Class)(object)global::IKVM.Runtime.ClassLiteral<global::java.util.List>.Value);
			// Kept last so every slot of allValues holds an instance.
			allValues = createValues();
		}

		/// <summary>
		/// Empty by design. Calling it forces the static constructor to run.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void triggerStaticInitializer()
		{
		}

		/// <summary>
		/// Static getters over the fields, returning the same instance on every read.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties id
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return idValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties name
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return nameValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties loggedOn
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return loggedOnValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties logonId
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return logonIdValue;
			}
		}

		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)0x4019)]
		public static de.cyteren.integration.uci.java.v30.values.GroupSettingProperties phoneNumbers
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return phoneNumbersValue;
			}
		}
	}
}
