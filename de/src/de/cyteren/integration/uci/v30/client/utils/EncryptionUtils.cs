/*
 * Hashes strings with SHA-512 into lowercase hex and checks a login by hashing login, salt and
 * stored password hash together and comparing the result with an expected value.
 */
namespace de.cyteren.integration.uci.v30.client.utils;



using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using global::java.nio.charset;
using global::java.security;
using global::java.util;

public class EncryptionUtils : global::java.lang.Object
{
    [LineNumberTable(14)]
    public EncryptionUtils()
    {
    }

    [LineNumberTable(new byte[]
    {
        159, 159, 98, 125, 103, 104
    })]
    [Throws(new string[]
    {
        "java.security.NoSuchAlgorithmException"
    })]
    public static bool loginHashMatch(string login, string salt, string hashedDBPassword, string secret)
    {
        // Joined with no separator, so the order login, salt, hashed password must match how
        // secret was produced; login "a", salt "b" and hash "c" hash the string "abc".
        string toEncrypt = new global::java.lang.StringBuilder().append(login).append(salt).append(hashedDBPassword).toString();
        var s = encryptFromString(toEncrypt);
        // Exact, case-sensitive comparison against the lowercase hex digest; a null secret yields
        // false.
        var num = (s.Equals(secret) ? 1 : 0) != 0 ? 1 : 0;
        return num != 0;
    }

    [Throws(new string[]
    {
        "java.security.NoSuchAlgorithmException"
    })]
    [LineNumberTable(new byte[]
    {
        159, 167, 107, 102, 113
    })]
    public static string encryptFromString(string toEncrypt)
    {
        var messageDigest = MessageDigest.getInstance("SHA-512");
        messageDigest.reset();
        // Encoded as UTF-8, so the digest does not depend on the platform default charset.
        messageDigest.update(global::java.lang.String.instancehelper_getBytes(toEncrypt, StandardCharsets.UTF_8));
        return byteToHex(messageDigest.digest());
    }

    [LineNumberTable(new byte[]
    {
        159, 174, 102, 112, 60, 166, 104, 102
    })]
    private static string byteToHex(byte[] bytes)
    {
        var formatter = new Formatter();
        var array = bytes;
        var num = array.Length;
        var i = 0;
        while (i < num)
        {
            var num2 = (int)(sbyte)array[i];
            var array2 = new object[] { global::java.lang.Byte.valueOf((byte)num2) };
            // Java's %02x prints a negative Byte as its unsigned value, so each byte gives exactly
            // two characters, -1 becoming ff; a 64-byte SHA-512 digest yields 128 characters.
            formatter.format("%02x", array2);
            i++;
        }

        var s = formatter.toString();
        formatter.close();
        return s;
    }
}
