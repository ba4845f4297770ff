namespace CYTEREN.Domain.Services.Various.Interfaces;

/// <summary>
/// Plays one sound at a time, a file or a stream such as a voicemail, and reports its progress.
/// </summary>
public interface IAudioPlayerService
{
    IObservable<TimeSpan> CurrentTimeChanged { get; }

    IObservable<bool> IsPlayingChanged { get; }

    IObservable<TimeSpan> TotalTimeChanged { get; }

    IObservable<TimeSpan> RemainingTimeChanged { get; }

    Task PlayAsync(string? fileName);

    Task PlayAsync(Stream stream);

    /// <summary>
    /// Resumes a paused sound; false when nothing is paused.
    /// </summary>
    bool TryResume();

    void Pause();

    /// <summary>
    /// Ends the sound that plays or is paused.
    /// </summary>
    void Stop();

    /// <summary>
    /// Moves to the given position in seconds.
    /// </summary>
    void ChangePosition(double position);
}
