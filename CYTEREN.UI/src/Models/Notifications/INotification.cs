using System;

namespace CYTEREN.UI.Models.Notifications;

/// <summary>
/// An entry of the focus area's notification list (missed call, chat message, fax, voicemail).
/// </summary>
public interface INotification
{
    string Title { get; }

    DateTime Timestamp { get; }
}
