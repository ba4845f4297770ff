using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace CYTEREN.Utils;

public static partial class CommonUtils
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
    /// The URI of a link such as a chat message's "file:///C:/Received/a.png".
    /// </summary>
    public static Uri CreateUri(string uri)
    {
        return new Uri(uri);
    }

    /// <summary>
    /// The folder of the file a "file:///" link names: "file:///C:/Received/a.png" gives
    /// "C:\Received".
    /// </summary>
    public static string GetFolderPathFromUri(string uri)
    {
        return Path.GetDirectoryName(new Uri(uri).LocalPath);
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

    /// <summary>
    /// The path when a file exists there, otherwise null (e.g. an optional forcedsettings.xml).
    /// </summary>
    public static string? GetValidFilePath(string filePath)
    {
        return File.Exists(filePath) ? filePath : null;
    }

    /// <summary>
    /// The two-letter language code for an HTTP query ("de", "en"); without a culture the UI
    /// culture's.
    /// </summary>
    public static string GetHttpLanguageCode(CultureInfo? culture)
    {
        return (culture ?? CultureInfo.CurrentUICulture).TwoLetterISOLanguageName;
    }

    /// <summary>
    /// True when the whole number matches the pattern, in which '*' stands for any run of
    /// characters and '?' for one character: "0049*" matches "004930123".
    /// </summary>
    public static bool DoesPhoneNumberMatchPattern(string pattern, string number)
    {
        if (number == null)
        {
            return false;
        }

        var regex = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
        return Regex.IsMatch(number, regex);
    }

    private const string FaxPrinterKey = @"SOFTWARE\CYTEREN\WINAPP\FaxPrinter";

    /// <summary>
    /// Asks a yes/no question in a message box: true for yes, false for no, null when no box
    /// could be shown.
    /// </summary>
    public static bool? TryShowQuestionMessageBox(string text, string caption)
    {
        // MB_YESNO | MB_ICONQUESTION | MB_TOPMOST; IDYES is 6 and IDNO 7.
        return TryShowMessageBox(text, caption, 0x00000004 | 0x00000020 | 0x00040000) switch
        {
            6 => true,
            7 => false,
            _ => null
        };
    }

    /// <summary>
    /// Shows an error in a message box; false when none could be shown.
    /// </summary>
    public static bool TryShowErrorMessageBox(string text, string caption)
    {
        // MB_OK | MB_ICONERROR | MB_TOPMOST
        return TryShowMessageBox(text, caption, 0x00000010 | 0x00040000) != 0;
    }

    /// <summary>
    /// Tells the fax printer which program takes its print jobs: this one.
    /// </summary>
    public static void AddFaxPrinterShortcut()
    {
        if (!OperatingSystem.IsWindows() || string.IsNullOrEmpty(Environment.ProcessPath))
        {
            return;
        }

        try
        {
            using var key = Registry.CurrentUser.CreateSubKey(FaxPrinterKey);
            key?.SetValue("Application", Environment.ProcessPath, RegistryValueKind.String);
        }
        catch (Exception)
        {
            // the fax printer then finds no program; nothing else depends on it
        }
    }

    public static void RemoveFaxPrinterShortcut()
    {
        if (!OperatingSystem.IsWindows())
        {
            return;
        }

        try
        {
            using var key = Registry.CurrentUser.OpenSubKey(FaxPrinterKey, true);
            key?.DeleteValue("Application", false);
        }
        catch (Exception)
        {
            // ignored
        }
    }

    /// <summary>
    /// When configureFaxPrinter is set, the fax printer is told how to hand a job on: the text file
    /// with the fax number and the printed PDF, as FaxPrinterCommandLineArgs reads them.
    /// </summary>
    public static void ApplyFaxPrinterConfiguration(bool configureFaxPrinter)
    {
        if (!configureFaxPrinter || !OperatingSystem.IsWindows())
        {
            return;
        }

        try
        {
            using var key = Registry.CurrentUser.CreateSubKey(FaxPrinterKey);
            key?.SetValue("Arguments", "/TEXTFILE=\"%1\" /PDFFILE=\"%2\"", RegistryValueKind.String);
        }
        catch (Exception)
        {
            // ignored
        }
    }

    private static int TryShowMessageBox(string text, string caption, uint type)
    {
        if (!OperatingSystem.IsWindows())
        {
            return 0;
        }

        try
        {
            return NativeUtils.MessageBox(IntPtr.Zero, text, caption, type);
        }
        catch (Exception)
        {
            return 0;
        }
    }
}
