using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32.SafeHandles;
using NLog;
using NLog.Targets;
using NLog.Targets.Wrappers;
using SolvaRia.Utils.Utils;

namespace SolvaRia.Utils;

/// <summary>
/// Collects what support needs to look into a problem: a memory dump of the running process and a
/// support package (a zip file with the log files, an optional extra file such as the dump, and a
/// text with the subject, the comment and facts about the machine).
/// </summary>
public static class SupportUtils
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    // MINIDUMP_TYPE flags of dbghelp.
    private const uint MiniDumpWithDataSegs = 0x00000001;
    private const uint MiniDumpWithFullMemory = 0x00000002;
    private const uint MiniDumpWithHandleData = 0x00000004;
    private const uint MiniDumpWithUnloadedModules = 0x00000020;
    private const uint MiniDumpWithIndirectlyReferencedMemory = 0x00000040;
    private const uint MiniDumpWithPrivateReadWriteMemory = 0x00000200;
    private const uint MiniDumpWithThreadInfo = 0x00001000;

    /// <summary>
    /// Folder that holds the dumps and support packages of this application.
    /// </summary>
    private static string SupportFolder => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        Assembly.GetEntryAssembly()?.GetName().Name ?? Process.GetCurrentProcess().ProcessName,
        "Support");

    /// <summary>
    /// Writes a dump of the running process (Windows only) and returns its full file name, or null
    /// when none could be written. A full dump holds the whole process memory; the default one holds
    /// threads, stacks, handles and the memory they refer to.
    /// </summary>
    public static string? WriteMiniDump(bool fullDump = false)
    {
        if (!OperatingSystem.IsWindows())
        {
            Logger.Warn("Memory dumps can only be written on Windows");
            return null;
        }

        try
        {
            using var process = Process.GetCurrentProcess();
            Directory.CreateDirectory(SupportFolder);
            var fileName = Path.Combine(SupportFolder, $"{process.ProcessName}_{DateTime.Now:yyyyMMdd_HHmmss}.dmp");

            var dumpType = MiniDumpWithDataSegs | MiniDumpWithHandleData | MiniDumpWithUnloadedModules | MiniDumpWithThreadInfo
                           | (fullDump
                               ? MiniDumpWithFullMemory
                               : MiniDumpWithIndirectlyReferencedMemory | MiniDumpWithPrivateReadWriteMemory);

            using (var file = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                if (!MiniDumpWriteDump(process.Handle, (uint)process.Id, file.SafeFileHandle, dumpType, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero))
                {
                    Logger.Error($"Writing the memory dump failed with error {Marshal.GetLastWin32Error()}");
                    file.Close();
                    File.Delete(fileName);
                    return null;
                }
            }

            Logger.Info($"Memory dump written to {fileName}");
            return fileName;
        }
        catch (Exception exception)
        {
            Logger.Error(exception, "Writing the memory dump failed");
            return null;
        }
    }

    /// <summary>
    /// Creates a support package and returns the full name of its zip file, or null when it could
    /// not be created or was cancelled. The package holds "SupportInfo.txt" (subject, comment,
    /// application and machine facts), the files of every NLog file target's folder and, when
    /// given and present, <paramref name="additionalFile"/>.
    /// </summary>
    public static async Task<string?> CreateSupportPackageAsync(string? subject, string? comment, string? additionalFile, CancellationToken cancellationToken = default)
    {
        string? packageFile = null;
        try
        {
            Directory.CreateDirectory(SupportFolder);
            packageFile = Path.Combine(SupportFolder, GetPackageFileName(subject));

            // Log files may still be written while they are packed, so they are flushed first.
            LogManager.Flush(TimeSpan.FromSeconds(5));

            await Task.Run(async () =>
            {
                await using var packageStream = new FileStream(packageFile, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                using var archive = new ZipArchive(packageStream, ZipArchiveMode.Create);

                await AddTextEntryAsync(archive, "SupportInfo.txt", GetSupportInfo(subject, comment), cancellationToken);

                foreach (var logFolder in GetLogFolders())
                {
                    foreach (var logFile in Directory.EnumerateFiles(logFolder))
                    {
                        await AddFileEntryAsync(archive, "Logs/" + Path.GetFileName(logFile), logFile, cancellationToken);
                    }
                }

                if (!string.IsNullOrEmpty(additionalFile) && File.Exists(additionalFile))
                {
                    await AddFileEntryAsync(archive, Path.GetFileName(additionalFile), additionalFile, cancellationToken);
                }
            }, cancellationToken);

            Logger.Info($"Support package created: {packageFile}");
            return packageFile;
        }
        catch (OperationCanceledException)
        {
            Logger.Info("Creating the support package was cancelled");
        }
        catch (Exception exception)
        {
            Logger.Error(exception, "Creating the support package failed");
        }

        TryDelete(packageFile);
        return null;
    }

    private static string GetPackageFileName(string? subject)
    {
        var name = $"SupportPackage_{DateTime.Now:yyyyMMdd_HHmmss}";
        if (!string.IsNullOrWhiteSpace(subject))
        {
            var invalidCharacters = Path.GetInvalidFileNameChars();
            var cleanSubject = new string(subject.Trim().Select(c => invalidCharacters.Contains(c) || char.IsWhiteSpace(c) ? '_' : c).ToArray());
            name += "_" + cleanSubject;
        }

        return name + ".zip";
    }

    private static string GetSupportInfo(string? subject, string? comment)
    {
        var entryAssembly = Assembly.GetEntryAssembly();
        using var process = Process.GetCurrentProcess();
        var info = new StringBuilder();
        info.AppendLine($"Subject: {subject}");
        info.AppendLine($"Created: {DateTime.Now:yyyy-MM-dd HH:mm:ss zzz}");
        info.AppendLine($"Application: {entryAssembly?.GetName().Name} {AssemblyUtils.Version}");
        info.AppendLine($"Application path: {AssemblyUtils.ApplicationPath()}");
        info.AppendLine($"Process: {process.ProcessName} ({process.Id}), started {process.StartTime:yyyy-MM-dd HH:mm:ss}, {Environment.ProcessorCount} processors, {process.WorkingSet64 / (1024 * 1024)} MB working set");
        info.AppendLine($"Operating system: {RuntimeInformation.OSDescription} ({RuntimeInformation.OSArchitecture})");
        info.AppendLine($".NET: {RuntimeInformation.FrameworkDescription}");
        info.AppendLine($"Machine: {Environment.MachineName}");
        info.AppendLine($"User: {Environment.UserDomainName}\\{Environment.UserName}");
        info.AppendLine($"Culture: {Thread.CurrentThread.CurrentCulture.Name}, UI culture: {Thread.CurrentThread.CurrentUICulture.Name}");
        info.AppendLine();
        info.AppendLine("Comment:");
        info.AppendLine(comment);
        return info.ToString();
    }

    /// <summary>
    /// Folders of all file targets of the active NLog configuration, also those inside wrappers.
    /// </summary>
    private static IEnumerable<string> GetLogFolders()
    {
        IEnumerable<Target> targets = LogManager.Configuration?.AllTargets ?? (IEnumerable<Target>)Array.Empty<Target>();
        var folders = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var target in targets)
        {
            var fileTarget = target as FileTarget;
            var wrapped = target;
            while (fileTarget == null && wrapped is WrapperTargetBase wrapper)
            {
                wrapped = wrapper.WrappedTarget;
                fileTarget = wrapped as FileTarget;
            }

            if (fileTarget?.FileName == null)
            {
                continue;
            }

            var fileName = fileTarget.FileName.Render(new LogEventInfo(LogLevel.Info, string.Empty, string.Empty));
            var folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                folders.Add(folder);
            }
        }

        return folders;
    }

    private static async Task AddTextEntryAsync(ZipArchive archive, string entryName, string text, CancellationToken cancellationToken)
    {
        await using var entryStream = archive.CreateEntry(entryName).Open();
        await entryStream.WriteAsync(Encoding.UTF8.GetBytes(text), cancellationToken);
    }

    private static async Task AddFileEntryAsync(ZipArchive archive, string entryName, string fileName, CancellationToken cancellationToken)
    {
        try
        {
            // Files that are open for writing (the current log file) can still be read.
            await using var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            await using var entryStream = archive.CreateEntry(entryName, CompressionLevel.Optimal).Open();
            await fileStream.CopyToAsync(entryStream, cancellationToken);
        }
        catch (IOException exception)
        {
            Logger.Warn(exception, $"{fileName} could not be added to the support package");
        }
    }

    private static void TryDelete(string? fileName)
    {
        try
        {
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }
        catch (Exception exception)
        {
            Logger.Warn(exception, $"{fileName} could not be deleted");
        }
    }

    [DllImport("dbghelp.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeFileHandle hFile, uint dumpType, IntPtr exceptionParam, IntPtr userStreamParam, IntPtr callbackParam);
}
