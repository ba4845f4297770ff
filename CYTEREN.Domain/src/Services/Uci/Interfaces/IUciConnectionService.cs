using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Events;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The one connection to the phone server's UCI. Login and logout run in the background; their
/// results arrive as UciConnectionStateEvent on the event service and through IsUciConnectedChanged.
/// The UCI services take their request objects and event subscriptions from here.
/// </summary>
public interface IUciConnectionService
{
    UciConnectionState ConnectionState { get; }

    /// <summary>
    /// Replays the last value to new subscribers.
    /// </summary>
    IObservable<bool> IsUciConnectedChanged { get; }

    /// <summary>
    /// The server's version, read after login; null until then or when it could not be parsed.
    /// </summary>
    Version? ServerVersion { get; }

    bool SoftPhoneEnabled { get; }

    bool IsActiveDirectoryLogin { get; }

    /// <summary>
    /// Throws ArgumentException for invalid settings; otherwise connects in the background.
    /// </summary>
    void Login(ConnectionSettings connectionSettings);

    void Logout(bool notifyUciServer);

    /// <summary>
    /// True as soon as the state is reached, false when the timeout passes first.
    /// </summary>
    Task<bool> WaitForUciConnectionState(UciConnectionState connectionState, TimeSpan timeout);

    bool IsPermissionGranted(string permission);

    /// <summary>
    /// The request object of the given UCI requests interface, or null while not connected.
    /// </summary>
    TRequests? GetRequests<TRequests>() where TRequests : class;

    /// <summary>
    /// Subscribes the listener to the server's events of the given UCI events interface; false
    /// while not connected or when the server refuses.
    /// </summary>
    bool SubscribeEvents<TEvents>(TEvents listener) where TEvents : class;

    void UnsubscribeEvents<TEvents>(TEvents listener) where TEvents : class;
}
