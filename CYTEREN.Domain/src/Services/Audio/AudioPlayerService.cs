/*
 * Plays sounds on the default output device and publishes their state through behaviour subjects.
 * PlayAsync checks its input and hands an opener to Play on a pool thread, so the reader is only
 * created inside Play's try block, under the lock. Play closes any earlier sound, starts the new
 * one, publishes its length and position, and starts a timer that keeps the position current. The
 * player, the stream and the timer subscription are shared state guarded by _lock. Close resets
 * all three and publishes the stopped values; it runs on Stop, on failure and when playback ends.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using NAudio.Wave;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Services.Audio.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;

namespace CYTEREN.Domain.Services.Audio;

/// <summary>
/// Plays one sound at a time through NAudio on the default output device: a sound file (the chat
/// notification) or a stream (a voicemail or a recorded call). A new sound ends the one before.
/// While a sound plays, its position is reported five times a second.
/// </summary>
public class AudioPlayerService : IAudioPlayerService, IDisposable
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();
    private static readonly TimeSpan PositionInterval = TimeSpan.FromMilliseconds(200);

    private readonly object _lock = new();
    /// <summary>
    /// Behaviour subjects hand a new subscriber the latest value at once, so a view that subscribes
    /// mid-sound still gets the current state.
    /// </summary>
    private readonly BehaviorSubject<TimeSpan> _currentTimeChanged = new(TimeSpan.Zero);
    private readonly BehaviorSubject<bool> _isPlayingChanged = new(false);
    private readonly BehaviorSubject<TimeSpan> _totalTimeChanged = new(TimeSpan.Zero);
    private readonly BehaviorSubject<TimeSpan> _remainingTimeChanged = new(TimeSpan.Zero);

    private IWavePlayer? _wavePlayer;
    private WaveStream? _waveStream;
    private IDisposable? _positionSubscribe;

    public IObservable<TimeSpan> CurrentTimeChanged => _currentTimeChanged.AsObservable();
    /// <summary>
    /// Close publishes false even when a sound was already paused, so repeats are dropped for each
    /// subscriber.
    /// </summary>
    public IObservable<bool> IsPlayingChanged => _isPlayingChanged.DistinctUntilChanged();
    public IObservable<TimeSpan> TotalTimeChanged => _totalTimeChanged.AsObservable();
    public IObservable<TimeSpan> RemainingTimeChanged => _remainingTimeChanged.AsObservable();

    public Task PlayAsync(string? fileName)
    {
        if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
        {
            Logger.Warn($"Sound file not found: {fileName}");
            return Task.CompletedTask;
        }

        return Task.Run(() => Play(() => ToPcm(new WaveFileReader(fileName))));
    }

    public Task PlayAsync(Stream stream)
    {
        return Task.Run(() => Play(() => ToPcm(new WaveFileReader(stream))));
    }

    public bool TryResume()
    {
        lock (_lock)
        {
            // With no player the comparison sees null, which is not Paused, so false is returned.
            if (_wavePlayer?.PlaybackState != PlaybackState.Paused)
            {
                return false;
            }

            _wavePlayer.Play();
            _isPlayingChanged.OnNext(true);
            return true;
        }
    }

    public void Pause()
    {
        lock (_lock)
        {
            if (_wavePlayer?.PlaybackState != PlaybackState.Playing)
            {
                return;
            }

            _wavePlayer.Pause();
            _isPlayingChanged.OnNext(false);
        }
    }

    public void Stop()
    {
        lock (_lock)
        {
            Close();
        }
    }

    public void ChangePosition(double position)
    {
        lock (_lock)
        {
            if (_waveStream == null)
            {
                return;
            }

            // The target is clamped to the sound's length: 95 on a 90 s sound gives 90 s, and -3
            // gives 0.
            var newPosition = TimeSpan.FromSeconds(Math.Clamp(position, 0, _waveStream.TotalTime.TotalSeconds));
            _waveStream.CurrentTime = newPosition;
            // Reported here because the timer only reports while playing, so a seek while paused
            // would otherwise not show.
            ReportPosition();
        }
    }

    public void Dispose()
    {
        Stop();
        GC.SuppressFinalize(this);
    }

    private void Play(Func<WaveStream> openWaveStream)
    {
        lock (_lock)
        {
            // Any earlier player's own PlaybackStopped is ignored, because it no longer matches
            // _wavePlayer.
            Close();

            try
            {
                _waveStream = openWaveStream();
                _wavePlayer = new WaveOutEvent();
                _wavePlayer.Init(_waveStream);
                // The local copy lets the handler compare against the player it was attached to,
                // not whatever _wavePlayer holds later.
                var wavePlayer = _wavePlayer;
                _wavePlayer.PlaybackStopped += (_, args) => OnPlaybackStopped(wavePlayer, args);
                _wavePlayer.Play();
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                // Releases a half-opened stream or player and publishes the reset values.
                Close();
                return;
            }

            _totalTimeChanged.OnNext(_waveStream.TotalTime);
            ReportPosition();
            _isPlayingChanged.OnNext(true);
            _positionSubscribe = Observable.Interval(PositionInterval).Subscribe(_ =>
            {
                lock (_lock)
                {
                    if (_wavePlayer?.PlaybackState == PlaybackState.Playing)
                    {
                        ReportPosition();
                    }
                }
            });
        }
    }

    /// <summary>
    /// The end of the sound, or Stop, closes it; a player that was replaced in the meantime is
    /// left alone.
    /// </summary>
    private void OnPlaybackStopped(IWavePlayer wavePlayer, StoppedEventArgs args)
    {
        if (args.Exception != null)
        {
            Logger.Error(args.Exception);
        }

        lock (_lock)
        {
            if (ReferenceEquals(wavePlayer, _wavePlayer))
            {
                Close();
            }
        }
    }

    /// <summary>
    /// Voicemails may be stored compressed (GSM, A-law...); they are decoded for the output.
    /// </summary>
    private static WaveStream ToPcm(WaveStream waveStream)
    {
        return waveStream.WaveFormat.Encoding is WaveFormatEncoding.Pcm or WaveFormatEncoding.IeeeFloat
            ? waveStream
            : WaveFormatConversionStream.CreatePcmStream(waveStream);
    }

    private void ReportPosition()
    {
        if (_waveStream == null)
        {
            return;
        }

        var currentTime = _waveStream.CurrentTime;
        _currentTimeChanged.OnNext(currentTime);
        _remainingTimeChanged.OnNext(_waveStream.TotalTime - currentTime);
    }

    private void Close()
    {
        _positionSubscribe?.Dispose();
        _positionSubscribe = null;

        // _wavePlayer is cleared before Stop, so the PlaybackStopped raised by this Stop fails the
        // reference check and does not close again.
        var wavePlayer = _wavePlayer;
        _wavePlayer = null;
        if (wavePlayer != null)
        {
            wavePlayer.Stop();
            wavePlayer.Dispose();
        }

        _waveStream?.Dispose();
        _waveStream = null;

        // The total time is left at its last value; only the playing flag and the positions are
        // reset.
        _isPlayingChanged.OnNext(false);
        _currentTimeChanged.OnNext(TimeSpan.Zero);
        _remainingTimeChanged.OnNext(TimeSpan.Zero);
    }
}
