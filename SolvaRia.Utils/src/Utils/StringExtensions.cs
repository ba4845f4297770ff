namespace SolvaRia.Utils.Utils;

public static class StringExtensions
{
    /// <summary>
    /// Puts the text in double quotes, e.g. for a path with spaces on a command line:
    /// C:\Program Files\App.exe gives "C:\Program Files\App.exe".
    /// </summary>
    public static string Quote(this string value)
    {
        return "\"" + value + "\"";
    }
}
