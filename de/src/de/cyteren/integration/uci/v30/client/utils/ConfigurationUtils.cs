/*
 * Loads a class by name and returns a new instance of it after checking that it can be assigned to
 * a required interface, turning a configured class name into a live implementation. Each failure,
 * whether an unknown class, a class of the wrong type or one that cannot be constructed, is
 * rethrown as UciProxyConfigurationFailedException.
 */
namespace de.cyteren.integration.uci.v30.client.utils;

using System;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.commons.lang3;
using System.Runtime.CompilerServices;

public sealed class ConfigurationUtils : global::java.lang.Object
{
    private sealed class ConfigurationCallerId : CallerID
    {
        internal ConfigurationCallerId()
        {
        }
    }

    [SpecialName]
    private static CallerID configurationCallerId;

    [LineNumberTable(new byte[]
	{
		159, 161, 136
	})]
    private ConfigurationUtils()
    {
    }

    [LineNumberTable(new byte[]
	{
		159, 186, 114, 223, 16, 109, 106, 127,
		1, 159, 5, 248, 69, 226, 61, 98,
		255, 18, 69, 127, 32, 98
	})]
    [Throws(new[]
	{
		"de.cyteren.integration.uci.v30.client.UciProxyConfigurationFailedException"
	})]
    [Signature("<I:Ljava/lang/Object;>(Ljava/lang/String;Ljava/lang/Class<TI;>;)TI;")]
    public static object getInterfaceImplementationForClassName(string className, global::java.lang.Class interfaceClass)
    {
        // Both arguments are checked first: a null interface or a null or empty class name fails
        // with the commons-lang exception, not the configuration one.
        Validate.notNull(interfaceClass, "interfaceClass=null", new object[0]);
        const string text = "className=empty";
        Validate.notEmpty(global::java.lang.CharSequence.Cast(className), text, new object[0]);

        global::java.lang.Class cls;
        try
        {
            cls = global::java.lang.Class.forName(className, GetCallerId());
            // The assignability check runs before any instance is made, so a class of the wrong
            // type is never constructed; the exception thrown here is not caught by the
            // ClassNotFoundException handler below.
            if (!interfaceClass.isAssignableFrom(cls))
            {
                var text3 = new global::java.lang.StringBuilder().append("The class ").append(className)
                    .append(" does not an assignable form of ");
                var canonicalName = interfaceClass.getCanonicalName();
                throw new UciProxyConfigurationFailedException(text3.append(canonicalName).append(".").toString());
            }
        }
        catch (global::java.lang.ClassNotFoundException rootCauseThrowable)
        {
            var cause = ByteCodeHelper.MapException<global::java.lang.ClassNotFoundException>(rootCauseThrowable, ByteCodeHelper.MapFlags.NoRemapping);
            var text4 = new global::java.lang.StringBuilder().append("The configured class ").append(className)
                .append(" could not be loaded.").toString();
            throw new UciProxyConfigurationFailedException(text4, cause);
        }

        try
        {
            // Requires a no-argument constructor; a missing or inaccessible one, or an exception
            // thrown by the constructor itself, lands in the catch below.
            return cls.getDeclaredConstructor(new global::java.lang.Class[0], GetCallerId())
                .newInstance(new object[0], GetCallerId());
        }
        catch (global::System.Exception rootCauseThrowable2) when (ByteCodeHelper.MapException<global::System.Exception>(rootCauseThrowable2, ByteCodeHelper.MapFlags.None) is global::java.lang.Exception)
        {
            // The filter admits only throwables that map to java.lang.Exception; anything else
            // propagates unwrapped.
            var cause2 = ByteCodeHelper.MapException<global::java.lang.Exception>(rootCauseThrowable2, ByteCodeHelper.MapFlags.None);
            var text5 = new global::java.lang.StringBuilder().append("Could not instantiate the class ").append((object)cls).append(".")
                .toString();
            throw new UciProxyConfigurationFailedException(text5, cause2);
        }
    }

    /// <summary>
    /// Lazily creates one ConfigurationCallerId on first use and returns that same instance on
    /// every later call.
    /// </summary>
    internal static CallerID GetCallerId()
    {
        if (configurationCallerId == null)
        {
            configurationCallerId = new ConfigurationCallerId();
        }

        return configurationCallerId;
    }
}
