/*
 * A voicemail notification exposing image URI, title and timestamp as read-only properties.
 */
using System;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.Models.Notifications;

public class VoicemailNotification:INotification
{
    public Uri ImageUri { get; }
    public string Title { get; }
    public DateTime Timestamp { get; }
    
    public VoicemailNotification()
    {
    }
}
