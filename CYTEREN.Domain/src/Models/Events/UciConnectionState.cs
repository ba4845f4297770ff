namespace CYTEREN.Domain.Models.Events;

/// <summary>
/// State of the UCI connection. Registered and Disconnected are other names of the logged-in and
/// logged-out states.
/// </summary>
public enum UciConnectionState
{
   ConnectionStateLoggedOut,
   ConnectionStateLoggedIn,
   ConnectionStateFailed,
   ConnectionStateFailedAuthentication,
   Disconnected = ConnectionStateLoggedOut,
   Registered = ConnectionStateLoggedIn
}
