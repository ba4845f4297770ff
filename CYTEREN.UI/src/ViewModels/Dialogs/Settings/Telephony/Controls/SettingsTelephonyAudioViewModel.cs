/*
 * Lets the user reorder and remove the telephony playback and capture devices, and stores their
 * order as one quoted string in the settings. On activation it merges the configured device names
 * with the devices the SIP service reports, selects the first entry of each list, wraps the test
 * ringtone, and turns every Move in either collection into a SpeakerMoved or MicrophoneMoved
 * notification. Those notifications and the selection changes drive the can-execute state of the
 * up and down commands, so the buttons are checked again after a move even though the selected
 * device has not changed. IsChanged and SaveAsync work on the serialized order, and DoAfterSave
 * then passes the saved lists to the SIP service as priorities.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using DynamicData.Binding;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models.Audio;
using CYTEREN.Domain.Services.Audio.Interfaces;
using CYTEREN.Domain.Services.SIP.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.Various;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony.Controls;

public class SettingsTelephonyAudioViewModel : SettingsSectionViewModel
{
    private readonly ISipService? _sipService;
    private readonly IRingerService? _ringerService;
    private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();

    private bool _disposed;

    /// <summary>
    /// These Unit fields carry no data; only the change notification raised by their property
    /// setters matters.
    /// </summary>
    private Unit        _speakerMoved;
    private Unit        _microphoneMoved;

    public SettingsTelephonyAudioViewModel(
        ISipService?    sipService    = null,
        IRingerService? ringerService = null)
    {
        _sipService    = sipService ?? Locator.Current.GetService<ISipService>();
        _ringerService = ringerService ?? Locator.Current.GetService<IRingerService>();

        Anchor = new AnchorViewModel(LocalizationResource.SettingsTelephonyAudio, ImageManager.GetIconUri("audio.svg"));

        this.WhenActivated(disposable =>
                           {
                               // When no SIP service is resolved, null is passed as the available
                               // devices and the lists come from the configured names and the
                               // merge alone.
                               var speaker = AudioDevice.MergeConfiguredAndAvailableDevices(SettingsManager.Settings.SpeakerDeviceNames.StringToStringList(), _sipService?.GetPlaybackDevices());
                               var microphones = AudioDevice.MergeConfiguredAndAvailableDevices(SettingsManager.Settings.MicrophoneDeviceNames.StringToStringList(), _sipService?.GetCaptureDevices());

                               // An exception here is logged, not rethrown, so any assignment or
                               // subscription after the failing step is skipped for this
                               // activation, for example the Move subscriptions if the ringtone
                               // lookup throws.
                               try
                               {
                                   Speaker             = speaker;
                                   Microphones         = microphones;

                                   // Selecting the first entry starts the can-execute streams with
                                   // a real device; an empty or null list leaves the selection
                                   // null.
                                   SelectedSpeaker     = Speaker?.FirstOrDefault();
                                   SelectedMicrophone  = Microphones?.FirstOrDefault();

                                   // Test ringtone
                                   TestRingtone = new RingtoneProxy(_ringerService!.GetTestRingtone()).DisposeWith(disposable);

                                   // Speaker
                                   Speaker?.ObserveCollectionChanges()
                                          .Where(x => x.EventArgs.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Move)
                                          .Select(_ => Unit.Default)
                                          .Subscribe(speakerMoved => SpeakerMoved = speakerMoved)
                                          .DisposeWith(disposable);

                                   // Microphone
                                   Microphones?.ObserveCollectionChanges()
                                               .Where(x => x.EventArgs.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Move)
                                               .Select(_ => Unit.Default)
                                               .Subscribe(microphoneMoved => MicrophoneMoved = microphoneMoved)
                                               .DisposeWith(disposable);
                               }
                               catch (Exception ex)
                               {
                                   _logger.Error(ex);
                               }
                           });

        // Only a selected device that is not plugged in enables deletion; a null selection is
        // filtered out and emits nothing.
        var speakerDeviceNotPluggedIn = this.WhenAnyValue(x => x.SelectedSpeaker).WhereNotNull()
                                            .Select(x => !x.IsPluggedIn);
        var microphoneDeviceNotPluggedIn = this.WhenAnyValue(x => x.SelectedMicrophone).WhereNotNull()
                                               .Select(x => !x.IsPluggedIn);

        // Either property name triggers a new check, so after a Move the same SelectedSpeaker is
        // tested again at its new index; x is this view model, the sender of the change.
        var speakerUpChangeOrderPossible = this.WhenAnyPropertyChanged(nameof(SelectedSpeaker), nameof(SpeakerMoved))
                                               .Select(x => IsSpeakerChangeOrderUpPossible(x!.SelectedSpeaker));
        var speakerDownChangeOrderPossible = this.WhenAnyPropertyChanged(nameof(SelectedSpeaker), nameof(SpeakerMoved))
                                                 .Select(x => IsSpeakerChangeOrderDownPossible(x!.SelectedSpeaker));

        var microphoneUpChangeOrderPossible = this.WhenAnyPropertyChanged(nameof(SelectedMicrophone), nameof(MicrophoneMoved))
                                                  .Select(x => IsMicrophoneChangeOrderUpPossible(x!.SelectedMicrophone));
        var microphoneDownChangeOrderPossible = this.WhenAnyPropertyChanged(nameof(SelectedMicrophone), nameof(MicrophoneMoved))
                                                    .Select(x => IsMicrophoneChangeOrderDownPossible(x!.SelectedMicrophone));

        // Play and stop have no can-execute condition; PlayTestSoundAsync returns early when it
        // lacks a ringtone or a device name.
        PlayTestSoundCommand           = ReactiveCommand.CreateFromTask(PlayTestSoundAsync);
        StopTestSoundCommand           = ReactiveCommand.CreateFromTask(StopTestSoundAsync);
        CommandSpeakerChangeOrderUp    = ReactiveCommand.Create(SpeakerChangeOrderUp, speakerUpChangeOrderPossible);
        CommandSpeakerChangeOrderDown  = ReactiveCommand.Create(SpeakerChangeOrderDown, speakerDownChangeOrderPossible);
        CommandMicrophoneChangeOrderUp = ReactiveCommand.Create(MicrophoneChangeOrderUp, microphoneUpChangeOrderPossible);
        CommandMicrophoneChangeOrderDown = ReactiveCommand.Create(MicrophoneChangeOrderDown, microphoneDownChangeOrderPossible);

        CommandDeleteMicrophone = ReactiveCommand.Create(DeleteMicrophone, microphoneDeviceNotPluggedIn);
        CommandDeleteSpeaker    = ReactiveCommand.Create(DeleteSpeaker, speakerDeviceNotPluggedIn);
    }

    #region Properties

    [Reactive]
    public ObservableCollection<AudioDevice>? Speaker { get; set; }

    [Reactive]
    public ObservableCollection<AudioDevice>? Microphones { get; set; }

    [Reactive]
    public AudioDevice? SelectedSpeaker { get; set; }

    [Reactive]
    public AudioDevice? SelectedMicrophone { get; set; }

    [Reactive]
    public RingtoneProxy? TestRingtone { get; set; }

    /// <summary>
    /// The setter raises the notification on every assignment, even though the value is always
    /// Unit.Default; an equality-checked setter such as the one [Reactive] generates would never
    /// fire for Unit, and the order commands would not be checked again after a move.
    /// </summary>
    private Unit SpeakerMoved
    {
        get => _speakerMoved;
        set
        {
            _speakerMoved = value;

            this.RaisePropertyChanged(nameof(SpeakerMoved));
        }
    }

    private Unit MicrophoneMoved
    {
        get => _microphoneMoved;
        set
        {
            _microphoneMoved = value;

            this.RaisePropertyChanged(nameof(MicrophoneMoved));
        }
    }

    public override SettingsSection SettingsSection => SettingsSection.TelephonyAudio;

    #endregion

    #region Commands

    public ReactiveCommand<Unit, Unit> PlayTestSoundCommand { get; }
    public ReactiveCommand<Unit, Unit> StopTestSoundCommand { get; }
    public ReactiveCommand<Unit, Unit> CommandSpeakerChangeOrderUp { get; }
    public ReactiveCommand<Unit, Unit> CommandMicrophoneChangeOrderDown { get; }
    public ReactiveCommand<Unit, Unit> CommandMicrophoneChangeOrderUp { get; }
    public ReactiveCommand<Unit, Unit> CommandSpeakerChangeOrderDown { get; }
    public ReactiveCommand<Unit, Unit> CommandDeleteMicrophone { get; }
    public ReactiveCommand<Unit, Unit> CommandDeleteSpeaker { get; }

    #endregion

    #region Public and private methods

    /// <summary>
    /// The current list order is serialized and compared with the stored string, so any reorder or
    /// delete counts as a change; both lists must already exist, which activation ensures.
    /// </summary>
    public override bool IsChanged()
    {
        if (!GetOrderedMicrophoneDeviceNames().Equals(SettingsManager.Settings.MicrophoneDeviceNames))
        {
            return true;
        }

        if (!GetOrderedSpeakerDeviceNames().Equals(SettingsManager.Settings.SpeakerDeviceNames))
        {
            return true;
        }

        return base.IsChanged();
    }

    public override async Task SaveAsync()
    {
        // The order is written into the settings object before the base save runs.
        SettingsManager.Settings.MicrophoneDeviceNames = GetOrderedMicrophoneDeviceNames();
        SettingsManager.Settings.SpeakerDeviceNames = GetOrderedSpeakerDeviceNames();

        await base.SaveAsync();
    }

    /// <summary>
    /// The stored strings are read back and split into lists, and the SIP service receives
    /// microphones first, then speakers, in their saved priority order.
    /// </summary>
    protected override Task DoAfterSave()
    {
        _sipService!.SetAudioDevicePriorities(new List<string>(SettingsManager.Settings.MicrophoneDeviceNames.StringToStringList()),
                                              new List<string>(SettingsManager.Settings.SpeakerDeviceNames.StringToStringList()));
        return Task.CompletedTask;
    }

    private async Task PlayTestSoundAsync()
    {
        if (TestRingtone?.Ringtone == null)
        {
            return;
        }

        // The ringer is addressed by device name, so a selection without a name plays nothing.
        if (string.IsNullOrEmpty(SelectedSpeaker?.Name))
        {
            return;
        }

        await _ringerService?.StartRingingAsync(TestRingtone.Ringtone, SelectedSpeaker.Name)!;
    }

    private async Task StopTestSoundAsync()
    {
        await _ringerService?.StopRingingAsync()!;
    }

    private string GetOrderedMicrophoneDeviceNames()
    {
        // The collection order is the priority order: a list holding devices A then B yields A
        // before B in the string produced by StringListToQuotedString.
        return new List<string>(Microphones!.Select(device => device.Name)).StringListToQuotedString();
    }

    private string GetOrderedSpeakerDeviceNames()
    {
        return new List<string>(Speaker!.Select(device => device.Name)).StringListToQuotedString();
    }

    private void SpeakerChangeOrderUp()
    {
        var selected = Speaker!.FirstOrDefault(x => x.Name == SelectedSpeaker?.Name);
        var index    = Speaker!.IndexOf(selected!);

        // With index 2 this is Move(2, 1), with index 1 it is Move(1, 0), and with index 0 the
        // target is clamped to 0, so the item stays first.
        Speaker.Move(index, index - 1 <= 0 ? 0 : index - 1);
    }

    private void SpeakerChangeOrderDown()
    {
        var selected = Speaker!.FirstOrDefault(x => x.Name == SelectedSpeaker?.Name);
        var index    = Speaker!.IndexOf(selected!);

        // With three devices and index 2 the target stays 2, so the last device cannot move past
        // the end.
        Speaker!.Move(index, index + 1 >= Speaker.Count ? index : index + 1);
    }

    private bool IsSpeakerChangeOrderUpPossible(AudioDevice? value)
    {
        if (Speaker == null)
        {
            return false;
        }

        var selected = Speaker.FirstOrDefault(x => x.Name == value?.Name);
        var index    = Speaker.IndexOf(selected!);

        // Index 0 gives false, because the device is already first; a name that is not in the list
        // gives -1 and also false.
        return index - 1 >= 0;
    }

    private bool IsSpeakerChangeOrderDownPossible(AudioDevice? value)
    {
        if (Speaker == null)
        {
            return false;
        }

        var selected = Speaker.FirstOrDefault(x => x.Name == value?.Name);
        var index    = Speaker.IndexOf(selected!);

        // With three devices, index 2 gives 3 < 3 and disables Down; index -1 also
        // disables Down.
        return index >= 0 && index + 1 < Speaker.Count;
    }

    private void MicrophoneChangeOrderUp()
    {
        var selected = Microphones!.FirstOrDefault(x => x.Name == SelectedMicrophone?.Name);
        var index    = Microphones!.IndexOf(selected!);

        // Same clamping as for speakers: index 1 moves to 0, and index 0 stays at 0.
        Microphones.Move(index, index - 1 <= 0 ? 0 : index - 1);
    }

    private void MicrophoneChangeOrderDown()
    {
        var selected = Microphones!.FirstOrDefault(x => x.Name == SelectedMicrophone?.Name);
        var index    = Microphones!.IndexOf(selected!);

        // The target is clamped to the last index, so with Count 2 and index 1 the item stays
        // where it is.
        Microphones.Move(index, index + 1 >= Microphones.Count ? index : index + 1);
    }

    private bool IsMicrophoneChangeOrderUpPossible(AudioDevice? value)
    {
        if (Microphones == null)
        {
            return false;
        }

        // Unlike the speaker checks, this looks the device up by reference, not by name; an
        // instance not in the list yields -1, which disables both Up and Down.
        var selected = Microphones.IndexOf(value!);

        // Index 0 gives -1 >= 0, which is false, so the first microphone cannot move up.
        return selected - 1 >= 0;
    }

    private bool IsMicrophoneChangeOrderDownPossible(AudioDevice? value)
    {
        if (Microphones == null)
        {
            return false;
        }

        var selected = Microphones.IndexOf(value!);

        // With two microphones and index 1, 2 < 2 is false, so Down is disabled for the last
        // entry.
        return selected >= 0 && selected + 1 < Microphones.Count;
    }

    private void DeleteSpeaker()
    {
        // The device is found by name, not by reference; the command is only enabled while the
        // selected device is not plugged in.
        var speakerToDelete = Speaker!.FirstOrDefault(x => x.Name == SelectedSpeaker?.Name);

        Speaker?.Remove(speakerToDelete!);
    }

    private void DeleteMicrophone()
    {
        var microphoneToDelete = Microphones!.FirstOrDefault(x => x.Name == SelectedMicrophone?.Name);

        Microphones?.Remove(microphoneToDelete!);
    }

    /// <summary>
    /// The _disposed flag makes the command cleanup run once, while base.Dispose is still called on
    /// every call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // Free managed objects/commands.
                PlayTestSoundCommand?.Dispose();
                StopTestSoundCommand?.Dispose();
                CommandSpeakerChangeOrderUp?.Dispose();
                CommandMicrophoneChangeOrderDown?.Dispose();
                CommandMicrophoneChangeOrderUp?.Dispose();
                CommandSpeakerChangeOrderDown?.Dispose();
                CommandDeleteMicrophone?.Dispose();
                CommandDeleteSpeaker?.Dispose();

                // Setting the lists to null goes through the reactive setters and raises change
                // notifications.
                Speaker      = null;
                Microphones  = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
