using CYTEREN.Domain.Models.Various.Neon;
using IO.Swagger.Model;

namespace CYTEREN.Domain.Services.Various.Interfaces;

/// <summary>
/// Starts the meeting app and reports its state.
/// </summary>
public interface INeonService
{
    /// <summary>
    /// Replays the latest status to new subscribers.
    /// </summary>
    IObservable<NeonLauncherStatus> NeonLauncherStatusChanged { get; }

    /// <summary>
    /// Brings a running app to the front, otherwise starts it for the meeting; errors are logged.
    /// </summary>
    Task TryLaunchNeonAsync(string meetingId = null, string token = null, string displayName = null, string joinPassword = null, bool skipLobby = false, bool muteMicrophone = false, bool muteCamera = false);

    Task<NeonAuthentication> GetAuthentication();
}
