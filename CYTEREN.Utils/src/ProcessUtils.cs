/*
 * Collects process and shell helpers around the current process, which the static constructor
 * captures once into CurrentProcess. OpenUrl, OpenExplorer and OpenEmail each build a target
 * string and pass it to TryOpenProcess. TryOpenProcess starts the target through the shell, and
 * any failure becomes a logged null result. GetExistingHandle and GetRunningNeonProcess scan the
 * process list for other instances. GetProcessStartTime caches the start time after its first
 * read.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using NLog;
using SolvaRia.Utils.Utils;

namespace CYTEREN.Utils;

public static class ProcessUtils
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    /// <summary>
    /// Null until GetProcessStartTime first reads the start time; after that the cached value is
    /// reused.
    /// </summary>
    private static DateTime? _processStartTime;

    public static Process CurrentProcess { get; }

    static ProcessUtils()
    {
        CurrentProcess = Process.GetCurrentProcess();
    }

    public static nint GetMainWindowHandle()
    {
        // Zero when the current process has no main window.
        return CurrentProcess.MainWindowHandle;
    }

    public static nint GetExistingHandle()
    {
        var currentProcess = CurrentProcess;
        var processes = Process.GetProcesses();
        // The name match is exact and case-sensitive, and the own Id is excluded. The first other
        // instance found wins, and its handle may still be zero if it has no window.
        var existingProcess = processes.FirstOrDefault(process => process.Id != currentProcess.Id && process.ProcessName.Equals(currentProcess.ProcessName, StringComparison.Ordinal));
        if (existingProcess is null)
        {
            return IntPtr.Zero;
        }

        return existingProcess.MainWindowHandle;
    }

    public static void OpenUrl(string uri)
    {
        // Null or empty input opens nothing.
        if (string.IsNullOrEmpty(uri))
        {
            return;
        }

        TryOpenProcess(CommonUtils.CreateValidUri(uri).AbsoluteUri);
    }

    /// <summary>
    /// Opens the folder in the explorer; for a file, its folder opens with the file selected.
    /// </summary>
    public static void OpenExplorer(string folderPath)
    {
        // A file path uses the /select form, quoted so a path with spaces stays one argument. A
        // path that is neither a file nor a folder is ignored.
        if (File.Exists(folderPath))
        {
            TryOpenProcess("explorer.exe", $"/select,\"{folderPath}\"");
            return;
        }

        if (!Directory.Exists(folderPath))
        {
            return;
        }

        TryOpenProcess("explorer.exe", folderPath);
    }

    public static void OpenEmail(string eMailAddress, string subject, string body)
    {
        try
        {
            // With subject "Hi" and body "Yo", the link ends in ?subject=Hi&body=Yo. The body
            // starts with '?' instead of '&' when no subject came before it.
            var tMailtoLink = $"mailto:{eMailAddress}";
            if (!string.IsNullOrEmpty(subject))
            {
                tMailtoLink += $"?subject={EncodeForMailtoLink(subject)}";
            }

            if (!string.IsNullOrEmpty(body))
            {
                tMailtoLink += (string.IsNullOrEmpty(subject) ? "?" : "&") + $"body={EncodeForMailtoLink(body)}";
            }

            TryOpenProcess(tMailtoLink);
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "SendEMail");
        }
    }

    public static Process? TryOpenProcess(string fileName, string arguments = "")
    {
        if (string.IsNullOrEmpty(fileName))
        {
            return null;
        }

        try
        {
            // UseShellExecute lets the shell resolve URLs, mailto links and documents, not just
            // executables. Process.Start can still return null when no new process is created.
            var psi = new ProcessStartInfo(fileName, arguments) { UseShellExecute = true };
            return Process.Start(psi);
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }

        return null;
    }

    public static Process? GetRunningNeonProcess(string expectedFileName)
    {
        const string processname = "CYTEREN-NEON";
        // Only processes named exactly CYTEREN-NEON are checked.
        var processes = Process.GetProcessesByName(processname);
        foreach (var p in processes)
        {
            ProcessModule? processModule;
            try
            {
                // MainModule throws Win32Exception for a process that cannot be inspected, and
                // such a process is skipped.
                processModule = p.MainModule;
            }
            catch (Win32Exception)
            {
                continue;
            }
            // The module path is lowercased before the suffix test, so expectedFileName must be
            // given in lowercase to match. A process without a main window is not returned.
            if (processModule is not null && processModule.FileName.ToLower().EndsWith(expectedFileName) && p.MainWindowHandle != IntPtr.Zero)
            {
                return p;
            }
        }

        return null;
    }

    public static DateTime GetProcessStartTime()
    {
        if (!_processStartTime.HasValue)
        {
            _processStartTime = CurrentProcess.StartTime;
        }

        return _processStartTime.Value;
    }

    private static string? EncodeForMailtoLink(string input)
    {
        // UrlEncode turns spaces into '+', which a mail client would show literally, so they are
        // turned back into spaces. A literal plus is already encoded as %2B and stays unaffected.
        return WebUtility.UrlEncode(input)?.Replace('+', ' ');
    }
}
