using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using NLog;

namespace SolvaRia.Utils.Utils;

/// <summary>
/// Hands out NLog loggers named after the calling class and sets the level of the active logging
/// configuration.
/// </summary>
public static class NLogConfigurator
{
    /// <summary>
    /// Returns the logger for the class that calls this method. With an agent name the logger is
    /// named "Class.Agent", so that several agents in one process log apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Logger GetLogger4CurrentClass(string? agentName = null)
    {
        var type = new StackFrame(1, false).GetMethod()?.DeclaringType;

        // Lambdas, iterators and async methods run in compiler-generated nested classes; the
        // logger is named after the class that holds them.
        while (type?.DeclaringType != null && type.Name.StartsWith('<'))
        {
            type = type.DeclaringType;
        }

        var name = type == null ? "Unknown" : GetClassName(type);
        if (!string.IsNullOrEmpty(agentName))
        {
            name += "." + agentName;
        }

        return LogManager.GetLogger(name);
    }

    /// <summary>
    /// Sets the minimum level of every rule of the active configuration. The scale goes up with
    /// the amount logged: 0 Off, 1 Fatal, 2 Error, 3 Warn, 4 Info, 5 Debug, 6 Trace; values outside
    /// are clamped.
    /// </summary>
    public static void SetLogLevel(int logLevel)
    {
        var configuration = LogManager.Configuration;
        if (configuration == null)
        {
            return;
        }

        var minLevel = ToNLogLevel(logLevel);
        foreach (var rule in configuration.LoggingRules)
        {
            if (minLevel == LogLevel.Off)
            {
                rule.DisableLoggingForLevels(LogLevel.Trace, LogLevel.Fatal);
            }
            else
            {
                rule.SetLoggingLevels(minLevel, LogLevel.Fatal);
            }
        }

        LogManager.ReconfigExistingLoggers();
    }

    private static LogLevel ToNLogLevel(int logLevel)
    {
        return Math.Clamp(logLevel, 0, 6) switch
        {
            0 => LogLevel.Off,
            1 => LogLevel.Fatal,
            2 => LogLevel.Error,
            3 => LogLevel.Warn,
            4 => LogLevel.Info,
            5 => LogLevel.Debug,
            _ => LogLevel.Trace
        };
    }

    private static string GetClassName(Type type)
    {
        var name = (type.IsGenericType ? type.GetGenericTypeDefinition() : type).FullName ?? type.Name;

        // "Namespace.Outer`1+Inner" becomes "Namespace.Outer.Inner".
        return Regex.Replace(name, "`[0-9]+", string.Empty).Replace('+', '.');
    }
}
