/*
 * Builds a call notification from a participant. Title uses PeerName, or PeerNumber when the name
 * is null or empty. Timestamp is the participant's ConnectedTimestamp.
 */
using System;
using CYTEREN.Domain.Models.Calls;

namespace CYTEREN.UI.Models.Notifications;

public class CallNotification:INotification
{
    public string Title { get; }
    public string Number { get; }
    public DateTime Timestamp { get; }
    
    public CallNotification(CallParticipant callParticipant)
    {
        Title = string.IsNullOrEmpty(callParticipant.PeerName) == false ? callParticipant.PeerName : callParticipant.PeerNumber;
        Number = callParticipant.PeerNumber;
        Timestamp = callParticipant.ConnectedTimestamp;
    }
}
