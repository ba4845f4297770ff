using System.IO;
using NLog;
using NLog.Config;
using NLog.Targets;
using SolvaRia.Utils.Utils;

namespace CYTEREN.Utils;

/// <summary>
/// Sets up the program's log: one file a day in the Logs folder of the settings folder, with a
/// given number of archived days kept.
/// </summary>
public static class LogUtils
{
    public static string LogFolder => Path.Combine(CommonUtils.GetSettingsPath(), "Logs");

    /// <summary>
    /// The log level runs from 0 (off) to 6 (trace), see NLogConfigurator.SetLogLevel.
    /// </summary>
    public static void ConfigureLogging(int maxCountArchiveFiles, int logLevel)
    {
        var fileTarget = new FileTarget("file")
        {
            FileName = Path.Combine(LogFolder, "CYTEREN.log"),
            ArchiveFileName = Path.Combine(LogFolder, "CYTEREN.{#}.log"),
            ArchiveEvery = FileArchivePeriod.Day,
            ArchiveNumbering = ArchiveNumberingMode.Date,
            MaxArchiveFiles = maxCountArchiveFiles,
            Layout = "${longdate}|${level:uppercase=true}|${threadid}|${logger}|${message}${onexception:${newline}${exception:format=tostring}}"
        };

        var configuration = new LoggingConfiguration();
        configuration.AddRuleForAllLevels(fileTarget);
        LogManager.Configuration = configuration;

        NLogConfigurator.SetLogLevel(logLevel);
    }
}
