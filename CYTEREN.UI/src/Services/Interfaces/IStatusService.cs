using System.Threading.Tasks;
using CYTEREN.Domain.Models.Events;

namespace CYTEREN.UI.Services.Interfaces;

/// <summary>
/// Sets the own chat presence, also on its own when the user is idle, the screen is locked or a
/// meeting is running.
/// </summary>
public interface IStatusService
{
    bool IsWindowsSessionLocked { get; }

    bool IsNeonMeetingRunning { get; set; }

    Task SetChatPresenceAsync(XmppPresenceState presenceState, string message);

    void UpdateIdleTime();
}
