/*
 * Enumerates five web server settings as a Java-style enum, each constant tagged with the Java
 * class of its value: Integer for the two ports and Boolean for the three on/off flags. The static
 * constructor creates them in ordinal order and caches them for values(), and valueOf resolves a
 * constant from its name. The properties and __Enum give .NET callers the same constants and
 * ordinals.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace de.cyteren.integration.uci.java.v30.values
{
	[Signature("Ljava/lang/Enum<Lde/cyteren/integration/uci/java/v30/values/WebServerConfigurationProperties;>;")]
	[Serializable]
	[Modifiers(Modifiers.Public | Modifiers.Super | Modifiers.Enum | Modifiers.Final)]
	public sealed class WebServerConfigurationProperties : global::java.lang.Enum
	{
		/// <summary>
		/// Backing field for the httpPort property; assigned only in the static constructor.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static WebServerConfigurationProperties _httpPort;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static WebServerConfigurationProperties _httpsPort;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static WebServerConfigurationProperties _httpActive;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static WebServerConfigurationProperties _httpsActive;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static WebServerConfigurationProperties _redirectHttpToHttpsActive;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static WebServerConfigurationProperties[] enumValues;

		[Signature("Ljava/lang/Class<*>;")]
		private Class type;

		[SpecialName]
		public static void __clinit()
		{
		}

		[Signature("(Ljava/lang/Class<*>;)V")]
		[MethodParameters(new Modifiers[] { Modifiers.Synthetic, Modifiers.Synthetic, 0 })]
		[LineNumberTable(new byte[] { 159, 160, 106, 103 })]
		private WebServerConfigurationProperties(string name, int ordinal, Class valueType)
			: base(name, ordinal)
		{
			type = valueType;
			GC.KeepAlive(this);
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable((ushort)9)]
		private static WebServerConfigurationProperties[] __values()
		{
			// The order here must match the ordinals 0 to 4 given in the static constructor.
			return new WebServerConfigurationProperties[5] { _httpPort, _httpsPort, _httpActive, _httpsActive, _redirectHttpToHttpsActive };
		}

		[LineNumberTable((ushort)9)]
		public static WebServerConfigurationProperties[] values()
		{
			// Returns a fresh shallow copy on each call, so a caller editing it leaves the cache
			// unchanged.
			return (WebServerConfigurationProperties[])enumValues.Clone();
		}

		[MethodParameters(new Modifiers[] { Modifiers.Mandated })]
		[LineNumberTable((ushort)9)]
		public static WebServerConfigurationProperties valueOf(string name)
		{
			// "httpsPort" resolves to the httpsPort constant; java.lang.Enum.valueOf throws on a
			// name that matches no constant, such as "HttpsPort".
			return (WebServerConfigurationProperties)global::java.lang.Enum.valueOf((Class)ClassLiteral<WebServerConfigurationProperties>.Value, name);
		}

		[Signature("()Ljava/lang/Class<*>;")]
		public Class getType()
		{
			return type;
		}

		[LineNumberTable(new byte[] { 159, 152, 117, 117, 117, 117, 245, 59 })]
		static WebServerConfigurationProperties()
		{
			// Constants are created in ordinal order before enumValues, so the snapshot has no
			// null entries.
			_httpPort = new WebServerConfigurationProperties("httpPort", 0, ClassLiteral<Integer>.Value);
			_httpsPort = new WebServerConfigurationProperties("httpsPort", 1, ClassLiteral<Integer>.Value);
			_httpActive = new WebServerConfigurationProperties("httpActive", 2, ClassLiteral<global::java.lang.Boolean>.Value);
			_httpsActive = new WebServerConfigurationProperties("httpsActive", 3, ClassLiteral<global::java.lang.Boolean>.Value);
			_redirectHttpToHttpsActive = new WebServerConfigurationProperties("redirectHttpToHttpsActive", 4, ClassLiteral<global::java.lang.Boolean>.Value);
			enumValues = __values();
		}

		/// <summary>
		/// Read-only .NET accessor; Java code uses the underlying field instead.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static WebServerConfigurationProperties httpPort
		{
			[HideFromJava]
			get
			{
				return _httpPort;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static WebServerConfigurationProperties httpsPort
		{
			[HideFromJava]
			get
			{
				return _httpsPort;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static WebServerConfigurationProperties httpActive
		{
			[HideFromJava]
			get
			{
				return _httpActive;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static WebServerConfigurationProperties httpsActive
		{
			[HideFromJava]
			get
			{
				return _httpsActive;
			}
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static WebServerConfigurationProperties redirectHttpToHttpsActive
		{
			[HideFromJava]
			get
			{
				return _redirectHttpToHttpsActive;
			}
		}

		[Serializable]
		[HideFromJava]
		public enum __Enum
		{
			httpPort = 0,
			httpsPort = 1,
			httpActive = 2,
			httpsActive = 3,
			redirectHttpToHttpsActive = 4
		}
	}
}
