/*
 * Shows playback controls for a voice recording, bound one way to VoicePlayerViewModel while the
 * view is active. IsPlaying picks which of the play and pause buttons shows. IsLoadingVoicemail
 * swaps the slider for a progress bar. The slider mirrors TotalTime and CurrentTime. Apart from
 * the two buttons, the only path back to the view model is the slider release, which sends the
 * slider value to CommandChangeVoiceTimePosition.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using ReactiveUI;
using CYTEREN.UI.Helper.Converters.TypeConverters;
using CYTEREN.UI.ViewModels.Controls;

namespace CYTEREN.UI.Views.Controls
{
    /// <summary>
    /// Play and pause, the position and the remaining time of a voicemail or recorded call. The
    /// slider follows the player; letting go of it moves the player to the chosen position.
    /// </summary>
    public partial class VoicePlayerView : ReactiveUserControl<VoicePlayerViewModel>
    {
        public VoicePlayerView()
        {
            InitializeComponent();

            this.WhenActivated(disposable =>
            {
                this.BindCommand(ViewModel, viewModel => viewModel.CommandPlayVoice, view => view.ButtonPlay)
                    .DisposeWith(disposable);
                this.BindCommand(ViewModel, viewModel => viewModel.CommandPauseVoice, view => view.ButtonPause)
                    .DisposeWith(disposable);

                // The two IsPlaying bindings mirror each other, so exactly one of play and pause
                // is visible: while playing, pause shows; otherwise play shows.
                this.OneWayBind(ViewModel, viewModel => viewModel.IsPlaying, view => view.ButtonPlay.Visibility,
                        isPlaying => isPlaying ? Visibility.Collapsed : Visibility.Visible)
                    .DisposeWith(disposable);
                this.OneWayBind(ViewModel, viewModel => viewModel.IsPlaying, view => view.ButtonPause.Visibility,
                        isPlaying => isPlaying ? Visibility.Visible : Visibility.Collapsed)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.IsLoadingVoicemail, view => view.ProgressBarLoading.Visibility,
                        isLoading => isLoading ? Visibility.Visible : Visibility.Collapsed)
                    .DisposeWith(disposable);
                // Hidden rather than Collapsed keeps the slider's space in the layout while
                // loading, so the row keeps its size when the progress bar gives way.
                this.OneWayBind(ViewModel, viewModel => viewModel.IsLoadingVoicemail, view => view.SliderPosition.Visibility,
                        isLoading => isLoading ? Visibility.Hidden : Visibility.Visible)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.TotalTime, view => view.SliderPosition.Maximum)
                    .DisposeWith(disposable);
                this.OneWayBind(ViewModel, viewModel => viewModel.CurrentTime, view => view.SliderPosition.Value)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.RemainingTime, view => view.TextBlockRemainingTime.Text,
                        null, new TimeSpanTypeConverter())
                    .DisposeWith(disposable);

                // Value and Maximum are bound one way only, so a drag does not write to
                // CurrentTime; the position reaches the view model only here. The tunnelling
                // preview event reaches the slider before an inner part such as its thumb handles
                // the release. With a maximum of 90, a release halfway sends 45.
                SliderPosition.Events().PreviewMouseUp
                    .Select(_ => SliderPosition.Value)
                    .InvokeCommand(ViewModel, x => x.CommandChangeVoiceTimePosition)
                    .DisposeWith(disposable);
            });
        }
    }
}
