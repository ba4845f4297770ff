using CYTEREN.Domain.Models.Various;

namespace CYTEREN.Domain.Services.Various.Interfaces;

/// <summary>
/// Detects the phone server of the local network, from which the login takes its host when none is
/// set.
/// </summary>
public interface IAutoProvService
{
    /// <summary>
    /// The detected server; null until one was detected. Replays the last value.
    /// </summary>
    IObservable<AutoProvInfo?> AutoProvInfoChanged { get; }

    Task DetectServerAsync();
}
