/*
 * Detects whether the process runs in a remote session on Windows Server, using P/Invoke into
 * Wtsapi32, Kernel32 and shlwapi. IsRunningOnTerminalServer combines IsWindowsServer with
 * IsRunningLocally and caches the outcome in two static flags after the first attempt, even when
 * that attempt threw. IsRunningLocally compares the session of the current process with the active
 * console session, and any failure there counts as local.
 */
using System;
using System.Runtime.InteropServices;
using NLog;
using SolvaRia.Utils.Utils;

namespace CYTEREN.Utils;

public static class RdpUtils
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    /// <summary>
    /// Passed as sessionId to WTSQuerySessionInformation to mean the session of the calling
    /// process.
    /// </summary>
    public const int WTS_CURRENT_SESSION = -1;

    private const int OS_ANYSERVER = 29;

    /// <summary>
    /// Set once the check has run, whether or not it succeeded. From then on the stored answer is
    /// returned without new native calls.
    /// </summary>
    private static bool _checkedTerminalServerCondition;
    private static bool _isRunningOnTerminalServer;

    [DllImport("Wtsapi32.dll")]
    public static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WtsInfoClass wtsInfoClass, out IntPtr ppBuffer, out uint pBytesReturned);
       
    [DllImport("Kernel32.dll")]
    public static extern int WTSGetActiveConsoleSessionId();
    
    [DllImport("wtsapi32.dll", ExactSpelling = true, SetLastError = false)]
    public static extern void WTSFreeMemory(IntPtr memory);

    public static bool IsRunningOnTerminalServer()
    {
        try
        {
            if (_checkedTerminalServerCondition)
            {
                return _isRunningOnTerminalServer;
            }

            // Both conditions must hold, so a client OS is never reported as a terminal server,
            // nor is a server session at the physical console.
            _isRunningOnTerminalServer = IsWindowsServer() && !IsRunningLocally();
            _checkedTerminalServerCondition = true;
        }
        catch (Exception ex)
        {
            // Marking the check as done after a failure keeps false for all later calls instead of
            // retrying.
            _checkedTerminalServerCondition = true;
            Logger.Error(ex);
        }

        return _isRunningOnTerminalServer;
    }

    public static bool IsRunningLocally()
    {
        var retPtr = IntPtr.Zero;
        var pointerByteCount = 0u;
        int sessionId;
        try
        {
            // A zero server handle targets the local server. The returned buffer holds the session
            // id as a 32-bit integer.
            WTSQuerySessionInformation(IntPtr.Zero, WTS_CURRENT_SESSION, WtsInfoClass.WTSSessionId, out retPtr, out pointerByteCount);
            sessionId = Marshal.ReadInt32(retPtr);
        }
        catch
        {
            // Any failure counts as local, which makes IsRunningOnTerminalServer return false.
            return true;
        }
        finally
        {
            // WTSQuerySessionInformation allocates the buffer, and it is released here on every
            // path.
            WTSFreeMemory(retPtr);
            retPtr = IntPtr.Zero;
        }

        // Local means the current session is the one attached to the physical console; a remote
        // desktop session has a different id.
        return WTSGetActiveConsoleSessionId() == sessionId;
    }
    
    public static bool IsWindowsServer()
    {
        try
        {
            return IsOS(OS_ANYSERVER);
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }

        // An exception from the native check is logged and reported as not a server.
        return false;
    }
    
    /// <summary>
    /// Imported by ordinal rather than by name.
    /// </summary>
    [DllImport("shlwapi.dll", SetLastError = true, EntryPoint = "#437")]
    private static extern bool IsOS(int os);

    /// <summary>
    /// Info classes for WTSQuerySessionInformation. The values must match the native enumeration,
    /// and only WTSSessionId is queried in this class.
    /// </summary>
    public enum WtsInfoClass
    {
        WTSInitialProgram = 0,
        WTSApplicationName = 1,
        WTSWorkingDirectory = 2,
        WTSOEMId = 3,
        WTSSessionId = 4,
        WTSUserName = 5,
        WTSWinStationName = 6,
        WTSDomainName = 7,
        WTSConnectState = 8,
        WTSClientBuildNumber = 9,
        WTSClientName = 10,
        WTSClientDirectory = 11,
        WTSClientProductId = 12,
        WTSClientHardwareId = 13,
        WTSClientAddress = 14,
        WTSClientDisplay = 15,
        WTSClientProtocolType = 16,
        WTSIdleTime = 17,
        WTSLogonTime = 18,
        WTSIncomingBytes = 19,
        WTSOutgoingBytes = 20,
        WTSIncomingFrames = 21,
        WTSOutgoingFrames = 22,
        WTSClientInfo = 23,
        WTSSessionInfo = 24
    }
}
