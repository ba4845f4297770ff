using System;
using System.IO;

namespace CYTEREN.Utils;

public static class CommonUtils
{
    /// <summary>
    /// Makes an absolute URI of an address typed without a scheme: "pbx.example.com/app" gives
    /// "http://pbx.example.com/app"; an address with a scheme ("https://...") stays as it is.
    /// </summary>
    public static Uri CreateValidUri(this string uri)
    {
        var value = uri.Trim();
        return value.Contains("://", StringComparison.Ordinal) ? new Uri(value) : new Uri("http://" + value);
    }

    /// <summary>
    /// Creates the folder unless it exists; false when it does not exist afterwards.
    /// </summary>
    public static bool TryCreateDirectoryIfNotExists(string directory)
    {
        try
        {
            Directory.CreateDirectory(directory);
        }
        catch (Exception)
        {
            // reported through the result
        }

        return Directory.Exists(directory);
    }
}
