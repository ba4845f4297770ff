using CYTEREN.Domain.Models.Audio;

namespace CYTEREN.Domain.Services.SIP.Interfaces;

/// <summary>
/// The soft phone: registers at the phone server with the soft phone configuration of the login,
/// rings for its incoming calls and answers, holds, mutes and hangs them up locally. Its calls are
/// tied to the UCI calls through the UCI call id that the server sends with them.
/// </summary>
public interface ISipService
{
    /// <summary>
    /// Device names, the most preferred first; the first one that is plugged in is used.
    /// </summary>
    void SetAudioDevicePriorities(IEnumerable<string>? captureDeviceNames, IEnumerable<string>? playbackDeviceNames);

    List<AudioDevice> GetCaptureDevices();

    List<AudioDevice> GetPlaybackDevices();

    Task SetLogLevelAsync(int logLevel);

    /// <summary>
    /// Records the local audio of the calls into the log folder, for tracing.
    /// </summary>
    Task SetRecordLocalAudioAsync(bool recordLocalAudio);

    /// <summary>
    /// True when a call of the soft phone belongs to this UCI call.
    /// </summary>
    bool HasCall(string uciCallId);

    /// <summary>
    /// Answers the soft phone's call of this UCI call; false when there is none.
    /// </summary>
    bool AnswerCall(string uciCallId);

    bool HangupCall(string uciCallId);

    bool SetMute(string uciCallId, bool mute);
}
