using System;
using System.Reflection;

namespace SolvaRia.Utils.Utils;

/// <summary>
/// Where the application runs from and which version it is.
/// </summary>
public static class AssemblyUtils
{
    /// <summary>
    /// Version of the started application (the entry assembly), e.g. "5.2.0.17"; empty when it
    /// cannot be read.
    /// </summary>
    public static string Version { get; } = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version?.ToString() ?? string.Empty;

    /// <summary>
    /// Folder of the application's files, with a trailing separator.
    /// </summary>
    public static string ApplicationPath()
    {
        return AppContext.BaseDirectory;
    }
}
