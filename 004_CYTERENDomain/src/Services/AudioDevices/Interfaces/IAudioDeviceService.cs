using CYTEREN.Domain.Models.Audio;

namespace CYTEREN.Domain.Services.AudioDevices.Interfaces;

/// <summary>
/// Lists the sound devices that are plugged in at present.
/// </summary>
public interface IAudioDeviceService
{
    List<AudioDevice> GetPlaybackDevices();

    List<AudioDevice> GetCaptureDevices();
}
