// Usage statistics. The outside analytics service that receives them is not rebuilt: this
// stand-in writes each tracked event and error to the log instead of sending it.
using System;
using System.Security.Cryptography;
using System.Text;
using NLog;
using SolvaRia.Utils.Utils;

namespace CYTEREN;

/// <summary>
/// Counts user actions and unhandled errors for the usage statistics, under an anonymized user
/// ID (a hash of the user and machine names, so the statistics name no user).
/// </summary>
public static class TrackingUtils
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private static bool _isInitialized;

    public static string AnonymizedUserId { get; } = Convert.ToHexString(
        SHA256.HashData(Encoding.UTF8.GetBytes($"{Environment.UserName}@{Environment.MachineName}"))).ToLowerInvariant();

    public static void InitTracking()
    {
        _isInitialized = true;
        Logger.Debug($"Tracking started for {AnonymizedUserId}");
    }

    /// <summary>
    /// An event, with one property (e.g. "Source" = "QuickDial") where given.
    /// </summary>
    public static void TrackEvent(TrackedEvent trackedEvent, string propertyName = null, object propertyValue = null)
    {
        if (!_isInitialized)
        {
            return;
        }

        Logger.Debug(propertyName == null ? $"Tracked {trackedEvent}" : $"Tracked {trackedEvent}: {propertyName} = {propertyValue}");
    }

    /// <summary>
    /// An unhandled error, under the ID that also names its support package.
    /// </summary>
    public static void TrackError(Exception exception, string errorId)
    {
        if (!_isInitialized)
        {
            return;
        }

        Logger.Debug($"Tracked error {errorId}: {exception?.GetType().Name}: {exception?.Message}");
    }
}
