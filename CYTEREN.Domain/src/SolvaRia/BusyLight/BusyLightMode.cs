namespace SolvaRia.BusyLight;

/// <summary>
/// What a busylight shows.
/// </summary>
public enum BusyLightMode
{
    Offline,
    Online,
    Away,
    Busy,
    OnThePhone,
    DoNotDisturb,
    Disconnected
}
