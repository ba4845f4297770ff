using System.Collections.ObjectModel;
using CYTEREN.Localization;

namespace CYTEREN.Domain.Models.Audio;

/// <summary>
/// An audio device as the sound system lists it. Devices are matched by name, because ids change
/// when devices are plugged in or out; the two Windows default devices (the wave mappers) both
/// carry the id "-1".
/// </summary>
public class AudioDevice
{
    public const string WaveMapperId = "-1";
    public const string WaveMapperName = "Wave mapper";
    public const string WaveMapperCommunicationName = "Wave mapper communication";

    public string Name { get; }

    public string Id { get; }

    /// <summary>
    /// False for a configured device that the sound system does not list at present.
    /// </summary>
    public bool IsPluggedIn { get; }

    /// <summary>
    /// The localized text for the Windows default devices, the name for all others.
    /// </summary>
    public string FriendlyName
    {
        get
        {
            if (Id != WaveMapperId)
            {
                return Name;
            }

            return Name switch
            {
                WaveMapperCommunicationName => LocalizationResource.SoundDeviceWindowsDefaultCommunicationDevice,
                WaveMapperName => LocalizationResource.SoundDeviceWindowsDefault,
                _ => Name
            };
        }
    }

    public AudioDevice(string name, string id, bool isPluggedIn = true)
    {
        Name = name;
        Id = id;
        IsPluggedIn = isPluggedIn;
    }

    /// <summary>
    /// The configured device names come first in their given order, each marked as plugged in or
    /// not; the available devices that are not configured follow in their order. Null lists count
    /// as empty.
    /// </summary>
    public static ObservableCollection<AudioDevice> MergeConfiguredAndAvailableDevices(
        IEnumerable<string>? configuredDeviceNames,
        IEnumerable<AudioDevice>? availableDevices)
    {
        var available = availableDevices?.Where(x => x != null).ToList() ?? new List<AudioDevice>();
        var result = new ObservableCollection<AudioDevice>();

        foreach (var name in configuredDeviceNames ?? Enumerable.Empty<string>())
        {
            if (string.IsNullOrEmpty(name) || result.Any(x => x.Name == name))
            {
                continue;
            }

            var device = available.FirstOrDefault(x => x.Name == name);
            result.Add(device != null
                           ? new AudioDevice(device.Name, device.Id)
                           : new AudioDevice(name, string.Empty, false));
        }

        foreach (var device in available.Where(x => result.All(y => y.Name != x.Name)).ToList())
        {
            result.Add(new AudioDevice(device.Name, device.Id));
        }

        return result;
    }

    public override string ToString() => FriendlyName;
}
