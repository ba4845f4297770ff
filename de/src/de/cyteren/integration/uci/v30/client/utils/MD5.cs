/*
 * Computes the MD5 digest of a string and returns it as 32 lowercase hex characters, turning an
 * unavailable MD5 algorithm into an IllegalStateException so callers need not handle a checked
 * exception.
 */
namespace de.cyteren.integration.uci.v30.client.utils;

/*MD5 helper*/


using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using global::java.security;
using global::java.util;

public class MD5 : global::java.lang.Object
{
    [LineNumberTable(new byte[]
    {
        159, 158, 136
    })]
    private MD5()
    {
    }

    [LineNumberTable(new byte[]
    {
        159, 171, 107, 141, 124, 98
    })]
    public static string toMd5Digest(string input)
    {
        try
        {
            var messageDigest = MessageDigest.getInstance("MD5");
            var bytes = messageDigest.digest(global::java.lang.String.instancehelper_getBytes(input));
            return toHexStr(bytes);
        }
        catch (global::java.security.NoSuchAlgorithmException rootCauseThrowable)
        {
            var ex = ByteCodeHelper.MapException<global::java.security.NoSuchAlgorithmException>(rootCauseThrowable, ByteCodeHelper.MapFlags.NoRemapping);
            const string message = "Mesage Digest MD5 is not present";
            throw new global::java.lang.IllegalStateException(message, ex);
        }
    }

    [LineNumberTable(new byte[]
    {
        159, 183, 106, 103, 118, 19, 198
    })]
    private static string toHexStr(byte[] bytes)
    {
        // Two output characters per input byte: high nibble first, then low nibble.
        var array = new char[2 * bytes.Length];
        for (var i = 0; i < bytes.Length; i++)
        {
            // The byte is sign-extended, so masking with 240 keeps only the high nibble; for 0xAB,
            // sbyte -85 masks to 0xA0, shifts to 10 and picks 'a', while masking with 15 gives 11
            // and 'b'.
            array[2 * i] = HEX_CHARS[((sbyte)bytes[i] & 240) >>> 4];
            array[2 * i + 1] = HEX_CHARS[(int)(sbyte)bytes[i] & 15];
        }

        return global::java.lang.String.newhelper(array);
    }

    /// <summary>
    /// Lookup table for nibble values 0 to 15, filled once by the static constructor.
    /// </summary>
    [Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Static)]
    private static char[] HEX_CHARS;

    [SpecialName]
    public static void Initialize()
    {
    }

    [LineNumberTable(38)]
    static MD5()
    {
        HEX_CHARS = global::java.lang.String.instancehelper_toCharArray("0123456789abcdef");
    }
}
