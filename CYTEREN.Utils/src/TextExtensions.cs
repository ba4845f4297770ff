using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace CYTEREN.Utils;

/// <summary>
/// Helpers for texts of chat messages and file names.
/// </summary>
public static class TextExtensions
{
    private static readonly Regex MessageBodyRegex = new("(<body[^>]*>).*?(</body>)", RegexOptions.Singleline | RegexOptions.IgnoreCase);

    private static readonly string[] ImageFileExtensions = { ".bmp", ".gif", ".ico", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };

    /// <summary>
    /// Hides the text of the message bodies in an XMPP packet, so a log holds no message text.
    /// </summary>
    public static string StripChatMessageBody(this string packetXml)
    {
        return string.IsNullOrEmpty(packetXml) ? packetXml : MessageBodyRegex.Replace(packetXml, "$1...$2");
    }

    /// <summary>
    /// XMPP delivers line breaks as "\n"; they become "\r\n". Line breaks that are "\r\n"
    /// already stay.
    /// </summary>
    public static string FixSmackLineBreak(this string text)
    {
        return text?.Replace("\r\n", "\n").Replace("\n", "\r\n");
    }

    /// <summary>
    /// SHA-512 of the UTF-8 text as lower-case hex digits.
    /// </summary>
    public static string GetSha512HashStringLower(this string text)
    {
        return Convert.ToHexString(SHA512.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty))).ToLowerInvariant();
    }

    /// <summary>
    /// True when the name of a list entry is given, that is neither empty nor blank.
    /// </summary>
    public static bool HasName(this string name)
    {
        return !string.IsNullOrWhiteSpace(name);
    }

    /// <summary>
    /// True for a file name, path or file URL with the extension of an image file.
    /// </summary>
    public static bool IsImageFilename(this string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            return false;
        }

        return ImageFileExtensions.Contains(Path.GetExtension(fileName).ToLowerInvariant());
    }

    /// <summary>
    /// Stores a list of names as one text: each name quoted, separated by commas
    /// ("\"Headset\",\"Speaker\"").
    /// </summary>
    public static string StringListToQuotedString(this IEnumerable<string> values)
    {
        return string.Join(",", values.Select(value => "\"" + value + "\""));
    }

    /// <summary>
    /// Reads a list stored by StringListToQuotedString back; a text without quotes is one name.
    /// </summary>
    public static List<string> StringToStringList(this string? value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return new List<string>();
        }

        if (!value.Contains('"'))
        {
            return new List<string> { value };
        }

        return Regex.Matches(value, "\"([^\"]*)\"").Select(match => match.Groups[1].Value).ToList();
    }
}
