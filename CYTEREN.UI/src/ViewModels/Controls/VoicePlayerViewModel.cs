/*
 * Drives playback of a voicemail or recorded call for a view, using an owner that implements
 * IRequireVoicePlayerViewModel to say which entry to play. The constructor pipes the audio
 * player's time and state streams through a scheduler into bindable properties and wires three
 * commands to the player. CommandPlayVoice resumes or starts playback, and every result it
 * produces is fed to MoveVoicemailAsync, which files the played voicemail into a folder.
 * TryUpdateVoiceMailInfoAsync stores the entry id, recorded-call flag and folder, and the move
 * step reads them later, so a move always refers to the last entry loaded.
 */
namespace CYTEREN.UI.ViewModels.Controls
{
    using System;
    using System.Reactive;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using System.Threading.Tasks;
    using Domain.Models.Uci.Lists;
    using Domain.Models.Various.Proxies.Lists.Filter;
    using Domain.Services.Audio.Interfaces;
    using Domain.Services.Uci.Interfaces;
    using Domain.Services.Various.Interfaces;
    using Domain.Services.Various.Proxies.Interfaces;
    using Models;
    using NLog;
    using ReactiveUI;
    using ReactiveUI.Fody.Helpers;
    using Splat;
    using CYTEREN.Utils;
    using SolvaRia.Utils.Utils;

    public class VoicePlayerViewModel : DisposableReactiveObject
    {
        private readonly IRequireVoicePlayerViewModel _requireVoicePlayerViewModel;
        private readonly IVoicemailListService _voicemailListService;
        private readonly IUciVoicemailListService _uciVoicemailListService;
        private readonly IUciMonitorListService _uciMonitorListService;
        private readonly IAudioPlayerService _audioPlayerService;

        private bool _disposed;
        private readonly IDisposable _currentTimeSubscribe;
        private readonly IDisposable _isPlayingSubscribe;
        private readonly IDisposable _totalTimeSubscribe;
        private readonly IDisposable _remainingTime;
        private readonly IDisposable _playVoiceMoveSubscribe;
        private string _voicemailId;
        private bool _isRecordedCall;
        private UciVoiceFolder? _currentUciVoicemailFolder;

        [Reactive] public bool IsLoadingVoicemail { get; set; }
        [Reactive] public double CurrentTime { get; set; }
        [ObservableAsProperty] public bool IsPlaying { get; }
        [ObservableAsProperty] public double TotalTime { get; }
        [ObservableAsProperty] public TimeSpan RemainingTime { get; }

        public ReactiveCommand<Unit, VoicemailFolder?> CommandPlayVoice { get; }
        public ReactiveCommand<Unit, Unit> CommandPauseVoice { get; }
        public ReactiveCommand<double, Unit> CommandChangeVoiceTimePosition { get; }

        public VoicePlayerViewModel(
            IRequireVoicePlayerViewModel requireVoicePlayerViewModel,
            IVoicemailListService voicemailListService = null,
            IUciVoicemailListService uciVoicemailListService = null,
            IUciMonitorListService uciMonitorListService = null,
            IAudioPlayerService audioPlayerService = null,
            IScheduler scheduler = null)
        {
            // Unlike the other services, this one has no locator fallback; when it is left null,
            // moves go through the UCI voicemail service instead.
            _voicemailListService = voicemailListService;
            _uciVoicemailListService = uciVoicemailListService ?? Locator.Current.GetService<IUciVoicemailListService>();
            _uciMonitorListService = uciMonitorListService ?? Locator.Current.GetService<IUciMonitorListService>();
            _audioPlayerService = audioPlayerService ?? Locator.Current.GetService<IAudioPlayerService>();
            _requireVoicePlayerViewModel = requireVoicePlayerViewModel;

            // Without an audio player service, the null-conditional skips the whole chain and
            // leaves each subscription null, which Dispose tolerates. All four streams are
            // marshalled onto the given scheduler, or the main-thread scheduler, before they touch
            // properties.
            _currentTimeSubscribe = _audioPlayerService?.CurrentTimeChanged
                .Select(x => x.TotalSeconds)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Subscribe(x => CurrentTime = x);

            _isPlayingSubscribe = _audioPlayerService?.IsPlayingChanged
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.IsPlaying);

            _totalTimeSubscribe = _audioPlayerService?.TotalTimeChanged
                .Select(x => x.TotalSeconds)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.TotalTime);

            _remainingTime = _audioPlayerService?.RemainingTimeChanged
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .ToPropertyEx(this, x => x.RemainingTime);

            CommandPlayVoice = ReactiveCommand.CreateFromTask(PlayVoiceAsync);
            CommandPauseVoice = ReactiveCommand.Create(PauseVoice);
            CommandChangeVoiceTimePosition = ReactiveCommand.Create<double>(ChangeVoiceTimePosition);

            // PlayVoiceAsync returns null on every path, so each completed play, a resume
            // included, reaches MoveVoicemailAsync with null, which maps to the Read folder.
            _playVoiceMoveSubscribe = CommandPlayVoice.Subscribe(MoveVoicemailAsync);
        }

        private async Task<VoicemailFolder?> PlayVoiceAsync()
        {
            // A paused track resumes without reloading, and the stored entry info stays as it was.
            if (_audioPlayerService.TryResume())
            {
                return null;
            }

            IsLoadingVoicemail = true;

            try
            {
                // When the owner has no entry to offer, loading stops here and no stream is
                // requested.
                if (!await TryUpdateVoiceMailInfoAsync())
                {
                    IsLoadingVoicemail = false;
                    return null;
                }

                // Recorded calls are fetched from the monitor list service and voicemails from the
                // voicemail list service, both by the stored id.
                var fs = _isRecordedCall ? await _uciMonitorListService.GetMonitorFileStreamAsync(_voicemailId) : await _uciVoicemailListService.GetVoiceMailFileStreamAsync(_voicemailId);

                IsLoadingVoicemail = false;

                _audioPlayerService.PlayAsync(fs).Await();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            return null;
        }

        private void PauseVoice()
        {
            _audioPlayerService.Pause();
        }

        private void ChangeVoiceTimePosition(double position)
        {
            _audioPlayerService.ChangePosition(position);
        }

        /// <summary>
        /// Async void because it is a subscription callback, so a failed move is caught and logged here.
        /// </summary>
        private async void MoveVoicemailAsync(VoicemailFolder? voicemailFolder)
        {
            // No move happens without a loaded entry, for recorded calls, for an unknown folder,
            // or when the entry already sits in Deleted, so playing a deleted voicemail does not
            // pull it back to Read.
            if (string.IsNullOrEmpty(_voicemailId))
            {
                return;
            }

            if (_isRecordedCall)
            {
                // Can not read or move recorded calls by voicemail service so here is no responsibility.
                return;
            }

            if (_currentUciVoicemailFolder == null)
            {
                return;
            }

            if (_currentUciVoicemailFolder is UciVoiceFolder.Deleted)
            {
                return;
            }

            // Worked case: a play yields null, so folder becomes Read. Deleted and Saved map to
            // their UCI counterparts, and any other value maps to New.
            var folder = voicemailFolder switch
            {
                VoicemailFolder.Deleted => UciVoiceFolder.Deleted,
                VoicemailFolder.Saved => UciVoiceFolder.Saved,
                null => UciVoiceFolder.Read,
                _ => UciVoiceFolder.New
            };

            try
            {
                if (_voicemailListService is null)
                {
                     await _uciVoicemailListService.MoveVoiceMailListEntryAsync(_voicemailId, folder);
                }
                else
                {
                    await _voicemailListService.MoveEntryAsync(_voicemailId, folder);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        private async Task<bool> TryUpdateVoiceMailInfoAsync()
        {
            // Returns false only when the owner cannot supply info; in that case the previously
            // stored id, flag and folder stay in place.
            if (!_requireVoicePlayerViewModel.TryGetVoiceMailInfo(out var voiceMailId, out var receivedDate, out var folder, out var isRecordedCall))
            {
                return false;
            }

            // When the owner's info has no folder, it is looked up on the UCI voicemail service by
            // id and received date.
            folder ??= await _uciVoicemailListService.GetVoiceMailFolderAsync(voiceMailId, receivedDate);

            _voicemailId = voiceMailId;
            _isRecordedCall = isRecordedCall;
            _currentUciVoicemailFolder = folder;

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls harmless. Subscriptions and commands are
            // released only when disposing is true, while base.Dispose runs on every call.
            if (!_disposed)
            {
                if (disposing)
                {
                    _currentTimeSubscribe?.Dispose();
                    _isPlayingSubscribe?.Dispose();
                    _totalTimeSubscribe?.Dispose();
                    _remainingTime?.Dispose();

                    _playVoiceMoveSubscribe?.Dispose();
                    CommandPlayVoice?.Dispose();
                    CommandPauseVoice?.Dispose();
                    CommandChangeVoiceTimePosition?.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
    }
}
