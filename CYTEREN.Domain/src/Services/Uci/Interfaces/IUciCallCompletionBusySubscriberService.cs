namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// Call completion on busy subscriber (callback on busy): asks the server to call a busy party back
/// once it is free, or withdraws the offered or requested callback. Each change of a callback
/// arrives as UciCcbsEvent on the event service.
/// </summary>
public interface IUciCallCompletionBusySubscriberService
{
    /// <summary>
    /// Requests the callback for the busy call of the given phone; false when the server refused or
    /// the request failed.
    /// </summary>
    Task<bool> RequestCallbackOnBusyAsync(string phone);

    /// <summary>
    /// Withdraws the callback of the given id.
    /// </summary>
    Task RemoveCallbackOnBusyAsync(string ccbsId);
}
