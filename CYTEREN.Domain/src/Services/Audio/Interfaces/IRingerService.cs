using DynamicData;
using CYTEREN.Domain.Models.Audio;

namespace CYTEREN.Domain.Services.Audio.Interfaces;

/// <summary>
/// Rings for incoming calls with the internal or external ringtone on the ringing devices, tried in
/// the order of their priority; the ringtones can also be played for a test.
/// </summary>
public interface IRingerService
{
    bool UseRinging { get; set; }

    string? RingingInternalFileName { get; set; }

    string? RingingExternalFileName { get; set; }

    /// <summary>
    /// Device names, the most preferred first.
    /// </summary>
    void SetRingingDevicePriority(IEnumerable<string>? deviceNames);

    List<AudioDevice> GetAvailableRingingDevices();

    IObservable<IChangeSet<Ringtone>> ConnectRingtones();

    void AddRingtone(string fileName);

    void RemoveRingtone(Ringtone ringtone);

    Ringtone GetTestRingtone();

    Task StartRingingAsync(Ringtone ringtone, string deviceName);

    /// <summary>
    /// Rings for an incoming call with the internal or the external ringtone, when ringing is used.
    /// </summary>
    Task StartRingingAsync(bool isInternalCall);

    Task StopRingingAsync();
}
