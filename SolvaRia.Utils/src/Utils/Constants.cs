namespace SolvaRia.Utils.Utils;

/// <summary>
/// Win32 values used with native calls and window messages.
/// </summary>
public static class Constants
{
    /// <summary>ERROR_SUCCESS: a Win32 function returned without error.</summary>
    public const int ErrorSuccess = 0;

    // Event types of WM_POWERBROADCAST and of suspend/resume notifications.
    public const int PbtApmsuspend = 0x0004;
    public const int PbtApmresumesuspend = 0x0007;
    public const int PbtApmpowerstatuschange = 0x000A;
    public const int PbtApmresumeautomatic = 0x0012;
    public const int PbtPowersettingchange = 0x8013;
}
