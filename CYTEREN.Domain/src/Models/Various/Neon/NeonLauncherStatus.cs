namespace CYTEREN.Domain.Models.Various.Neon;

/// <summary>
/// State of the meeting app that NeonService starts.
/// </summary>
public enum NeonLauncherStatus
{
    Inactive,
    Launching,
    Active
}
