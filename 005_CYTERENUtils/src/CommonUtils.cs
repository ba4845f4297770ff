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

    /// <summary>
    /// A new Guid as URL- and file-name-safe Base64 ('-' and '_' instead of '+' and '/', no padding).
    /// </summary>
    public static string GetBase64EncodedGuid()
    {
        return Convert.ToBase64String(Guid.NewGuid().ToByteArray()).Replace('+', '-').Replace('/', '_').TrimEnd('=');
    }

    /// <summary>
    /// The user's settings folder (%LocalAppData%\CYTEREN); it is created when missing.
    /// </summary>
    public static string GetSettingsPath()
    {
        var settingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CYTEREN");
        TryCreateDirectoryIfNotExists(settingsPath);
        return settingsPath;
    }

    public static string GetCombinedSettingsPath(string fileName)
    {
        return Path.Combine(GetSettingsPath(), fileName);
    }

    /// <summary>
    /// A path relative to the program's folder, e.g. "customsettings.xml" beside the executable.
    /// </summary>
    public static string GetBaseDirectoryWithArgument(string relativePath)
    {
        return Path.Combine(AppContext.BaseDirectory, relativePath);
    }
}
