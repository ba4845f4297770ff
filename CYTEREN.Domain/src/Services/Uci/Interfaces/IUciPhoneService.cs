using DynamicData;
using CYTEREN.Domain.Models;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// The user's phones, the primary phone, the number shown to called parties, call waiting and the
/// own soft phone's registration at the server.
/// </summary>
public interface IUciPhoneService
{
    /// <summary>
    /// The phone id of the own soft phone; empty while no soft phone is registered.
    /// </summary>
    string OwnSoftPhoneId { get; }

    /// <summary>
    /// The id of the primary phone after each change; replays the last one.
    /// </summary>
    IObservable<string> PrimaryPhoneChanged { get; }

    /// <summary>
    /// The ids of the user's phones.
    /// </summary>
    IObservable<IChangeSet<string>> ConnectPhoneIds();

    Task SetPrimaryPhoneIdAsync(string phoneId);

    /// <summary>
    /// The id of the number shown to called parties; empty when it could not be read.
    /// </summary>
    Task<string> GetDisplayNumberIdAsync();

    Task SetDisplayNumberIdAsync(string displayNumberId);

    /// <summary>
    /// The numbers that may be shown to called parties; empty when they could not be read.
    /// </summary>
    Task<List<PhoneNumberInfo>> GetAvailableDisplayNumbersAsync();

    Task SetCallWaitingIndicationAsync(bool enabled);
}
