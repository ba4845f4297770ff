using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using NLog;
using SolvaRia.Utils.Utils;

namespace CYTEREN.Utils;

/// <summary>
/// The user's password as the program holds it: in a SecureString while it is in use, protected
/// for the current user of this machine when the settings keep it, and turned into the secret by
/// which the user logs in to the phone server over XMPP.
/// The protection is AES-GCM with a key of the user's own, made on first use and kept in the
/// user's local application data folder, readable by the user alone.
/// </summary>
public static class PasswordEncryption
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private const int KeySize = 32;
    private const int NonceSize = 12;
    private const int TagSize = 16;

    private static readonly string KeyFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                                          "CYTEREN", "password.key");

    private static readonly object KeyLock = new();

    /// <summary>
    /// The server keeps the SHA-512 of each password and takes, as the UCI library's login does,
    /// the SHA-512 of "loginId*" followed by that hash, both as lower case hex. An Active
    /// Directory login is checked by the directory, so its password goes as it is.
    /// </summary>
    public static string GetXmppSecret(string loginId, SecureString? password, bool isActiveDirectoryLogin)
    {
        var plainPassword = SecureStringToString(password);
        if (isActiveDirectoryLogin)
        {
            return plainPassword;
        }

        return Sha512Hex(loginId + "*" + Sha512Hex(plainPassword));
    }

    public static SecureString StringToSecureString(string? value)
    {
        var secureString = new SecureString();
        foreach (var character in value ?? string.Empty)
        {
            secureString.AppendChar(character);
        }

        return secureString;
    }

    /// <summary>
    /// The password encrypted for the current user, as Base64 of nonce, tag and cipher text.
    /// </summary>
    public static string ProtectSecureString(SecureString? value)
    {
        var plainBytes = Encoding.UTF8.GetBytes(SecureStringToString(value));
        var nonce = RandomNumberGenerator.GetBytes(NonceSize);
        var tag = new byte[TagSize];
        var cipherBytes = new byte[plainBytes.Length];
        using (var aesGcm = new AesGcm(GetKey(), TagSize))
        {
            aesGcm.Encrypt(nonce, plainBytes, cipherBytes, tag);
        }

        return Convert.ToBase64String(nonce.Concat(tag).Concat(cipherBytes).ToArray());
    }

    /// <summary>
    /// The password that ProtectSecureString protected; empty when there is none or it cannot be
    /// decrypted (another user's or machine's value, or a lost key).
    /// </summary>
    public static SecureString UnProtectToSecureString(string? protectedValue)
    {
        if (string.IsNullOrEmpty(protectedValue))
        {
            return new SecureString();
        }

        try
        {
            var bytes = Convert.FromBase64String(protectedValue);
            var cipherBytes = bytes.AsSpan(NonceSize + TagSize);
            var plainBytes = new byte[cipherBytes.Length];
            using (var aesGcm = new AesGcm(GetKey(), TagSize))
            {
                aesGcm.Decrypt(bytes.AsSpan(0, NonceSize), cipherBytes, bytes.AsSpan(NonceSize, TagSize), plainBytes);
            }

            return StringToSecureString(Encoding.UTF8.GetString(plainBytes));
        }
        catch (Exception e) when (e is FormatException or ArgumentException or CryptographicException)
        {
            Logger.Warn(e, "The saved password cannot be decrypted");
            return new SecureString();
        }
    }

    private static string SecureStringToString(SecureString? value)
    {
        return value == null ? string.Empty : new NetworkCredential(string.Empty, value).Password;
    }

    private static string Sha512Hex(string value)
    {
        return Convert.ToHexString(SHA512.HashData(Encoding.UTF8.GetBytes(value))).ToLowerInvariant();
    }

    /// <summary>
    /// The user's key; made and saved when there is none yet.
    /// </summary>
    private static byte[] GetKey()
    {
        lock (KeyLock)
        {
            if (File.Exists(KeyFile))
            {
                var key = File.ReadAllBytes(KeyFile);
                if (key.Length == KeySize)
                {
                    return key;
                }

                Logger.Warn($"{KeyFile} holds no key; a new one is made");
            }

            var newKey = RandomNumberGenerator.GetBytes(KeySize);
            Directory.CreateDirectory(Path.GetDirectoryName(KeyFile)!);
            File.WriteAllBytes(KeyFile, newKey);
            if (!OperatingSystem.IsWindows())
            {
                File.SetUnixFileMode(KeyFile, UnixFileMode.UserRead | UnixFileMode.UserWrite);
            }

            return newKey;
        }
    }
}
