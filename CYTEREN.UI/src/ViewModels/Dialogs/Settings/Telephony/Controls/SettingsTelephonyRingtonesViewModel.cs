/*
 * Edits the ringtone settings: the ordered list of ringing devices, the custom ringtone files, the
 * files used for internal and external ringing, and whether ringing is on. Activation loads these
 * from SettingsManager.Settings and binds a proxy list to the ringer service's ringtone stream, so
 * adding or removing a ringtone goes through the service and shows up through that binding.
 * Reordering and deleting devices act on the RingtoneDevices collection, and each Move
 * notification re-evaluates the up/down commands. IsChanged compares the edited state with the
 * stored settings, SaveAsync writes it back, and DoAfterSave pushes the saved values into the
 * ringer service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Audio;
using CYTEREN.Domain.Services.Audio.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using Splat;
using DynamicData;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony.Controls;

public class SettingsTelephonyRingtonesViewModel : SettingsSectionViewModel
{
    private readonly IRingerService _ringerService;
    private readonly IDialogService _dialogService;
    /// <summary>
    /// Guards Dispose so the commands are disposed only on the first call.
    /// </summary>
    private bool _disposed;
    [Reactive] public AudioDevice SelectedRingtoneDevice { get; set; }
    private ReadOnlyObservableCollection<RingtoneProxy> _ringtones;

    public override SettingsSection SettingsSection => SettingsSection.TelephonyRingtones;
    public ReadOnlyObservableCollection<RingtoneProxy> Ringtones => _ringtones;
    public ObservableCollection<AudioDevice> RingtoneDevices { get; set; }
    public string InternalRingtoneFile { get; set; }
    public string ExternalRingtoneFile { get; set; }
    public bool UseRinging { get; set; }
    private Unit _ringtoneDevicesMoved;
    /// <summary>
    /// Set on every Move of RingtoneDevices; the setter notifies without comparing values, so each
    /// move fires even though the value is always Unit.Default, which lets the up/down enablement
    /// be recomputed while the selection stays the same.
    /// </summary>
    private Unit RingtoneDevicesMoved
    {
        get => _ringtoneDevicesMoved;
        set
        {
            _ringtoneDevicesMoved = value;
            this.RaisePropertyChanged();
        }
    }
    public ReactiveCommand<Unit, Unit> CommandRingtoneDeviceChangeOrderDown { get; }
    public ReactiveCommand<Unit, Unit> CommandRingtoneDeviceChangeOrderUp { get; }
    public ReactiveCommand<Unit, Unit> DeleteRingtoneDeviceCommand { get; }
    public ReactiveCommand<Unit, Unit> AddRingtoneCommand { get; }
    public ReactiveCommand<RingtoneProxy, Unit> SetInternalRingtoneCommand { get; }
    public ReactiveCommand<RingtoneProxy, Unit> SetExternalRingtoneCommand { get; }
    public ReactiveCommand<RingtoneProxy, Unit> RemoveRingtoneCommand { get; }
    public ReactiveCommand<RingtoneProxy, Unit> PlayRingtoneCommand { get; }
    public ReactiveCommand<Unit, Unit> StopRingtoneCommand { get; }

    public SettingsTelephonyRingtonesViewModel(IRingerService ringerService = null, IDialogService dialogService = null)
    {
        _ringerService = ringerService ?? Locator.Current.GetService<IRingerService>();
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>();

        Anchor = new AnchorViewModel(LocalizationResource.SettingsTelephonyRingtones,
            ImageManager.GetIconUri("ringtone.svg"));

        this.WhenActivated(disposable =>
        {
            // Stored device names are parsed and merged with the devices the ringer service
            // reports; the merged collection becomes RingtoneDevices and its first entry the
            // selection, or null when it is empty.
            var ringtoneDevices = AudioDevice.MergeConfiguredAndAvailableDevices(SettingsManager.Settings.RingtoneDeviceNames.StringToStringList(),
                _ringerService?.GetAvailableRingingDevices());
            
            // Each ringtone from the service is wrapped in a RingtoneProxy and bound into
            // Ringtones; DisposeMany disposes proxies as they leave the stream, and the
            // subscription ends on deactivation.
            _ringerService?.ConnectRingtones()
                .Transform(ringtone => new RingtoneProxy(ringtone))
                .Bind(out _ringtones)
                .DisposeMany()
                .Subscribe()
                .DisposeWith(disposable);

            InternalRingtoneFile = SettingsManager.Settings.InternalRingtoneFile;
            ExternalRingtoneFile = SettingsManager.Settings.ExternalRingtoneFile;
            UseRinging = SettingsManager.Settings.UseRinging;
            RingtoneDevices = ringtoneDevices;
            SelectedRingtoneDevice = ringtoneDevices.FirstOrDefault<AudioDevice>();

            // Observing move operations on the ringtone devices ObservableCollection 
            ringtoneDevices.ObserveCollectionChanges()
                .Where(x => x.EventArgs.Action == NotifyCollectionChangedAction.Move)
                .Select(_ => Unit.Default)
                .Subscribe(ringtoneDevicesMoved => RingtoneDevicesMoved = ringtoneDevicesMoved)
                .DisposeWith(disposable);
        });

        // Observing changes from SelectedRingtoneDevice for the Delete and Up/Down Commands
        var isSelectedRingtoneDevicePluggedIn =
            this.WhenAnyValue(x => x.SelectedRingtoneDevice).WhereNotNull().Select(x => x.IsPluggedIn)
                .Select(x => !x);
        // Example with devices A, B, C: selecting A disables Up and enables Down; moving A down to
        // index 1 raises the Moved notification, which then enables both.
        var enableCommandChangeOrderUp = this.WhenAnyPropertyChanged(nameof(SelectedRingtoneDevice), nameof(RingtoneDevicesMoved))
            .Select(x => IsRingtoneDeviceChangeOrderUpPossible(x.SelectedRingtoneDevice));
        var enableCommandChangeOrderDown = this.WhenAnyPropertyChanged(nameof(SelectedRingtoneDevice), nameof(RingtoneDevicesMoved))
            .Select(x => IsRingtoneDeviceChangeOrderDownPossible(x.SelectedRingtoneDevice));

        AddRingtoneCommand = ReactiveCommand.CreateFromTask(AddRingtonesAsync);
        SetInternalRingtoneCommand = ReactiveCommand.Create<RingtoneProxy>(SetInternalRingtone);
        SetExternalRingtoneCommand = ReactiveCommand.Create<RingtoneProxy>(SetExternalRingtone);
        RemoveRingtoneCommand = ReactiveCommand.Create<RingtoneProxy>(RemoveRingtone);
        PlayRingtoneCommand = ReactiveCommand.CreateFromTask<RingtoneProxy>(StartRingingAsync);
        StopRingtoneCommand = ReactiveCommand.CreateFromTask(_ => _ringerService?.StopRingingAsync());
        CommandRingtoneDeviceChangeOrderUp = ReactiveCommand.Create(RingtoneDeviceChangeOrderUp, enableCommandChangeOrderUp);
        CommandRingtoneDeviceChangeOrderDown = ReactiveCommand.Create(RingtoneDeviceChangeOrderDown, enableCommandChangeOrderDown);
        // Delete is enabled only while the selected device is not plugged in; a null selection
        // emits nothing, so the previous state holds.
        DeleteRingtoneDeviceCommand = ReactiveCommand.Create(DeleteDeviceFromList, isSelectedRingtoneDevicePluggedIn);
    }

    public override bool IsChanged()
    {
        // Reordering devices alone counts as a change, because the names are joined in list order
        // before being compared with the stored string.
        if (!GetOrderedRingToneDeviceNames().Equals(SettingsManager.Settings.RingtoneDeviceNames)) return true;
        // Custom ringtone paths must match the stored list element by element and in the same
        // order.
        if (!Ringtones.Where(ringtone => ringtone.IsCustom).Select(ringtone => ringtone.FilePath)
                .SequenceEqual(SettingsManager.Settings.RingtoneFiles)) return true;
        if (!InternalRingtoneFile.Equals(SettingsManager.Settings.InternalRingtoneFile)) return true;
        if (!ExternalRingtoneFile.Equals(SettingsManager.Settings.ExternalRingtoneFile)) return true;
        // True when UseRinging differs from the stored value.
        if (!UseRinging == SettingsManager.Settings.UseRinging) return true;
        return false;
    }

    public override async Task SaveAsync()
    {
        // All settings are written before base.SaveAsync runs.
        SettingsManager.Settings.RingtoneDeviceNames = GetOrderedRingToneDeviceNames();
        SettingsManager.Settings.InternalRingtoneFile = InternalRingtoneFile;
        SettingsManager.Settings.ExternalRingtoneFile = ExternalRingtoneFile;
        SettingsManager.Settings.UseRinging = UseRinging;
        SettingsManager.Settings.RingtoneFiles = Ringtones.Where(ringtone => ringtone.IsCustom).Select(ringtone => ringtone.FilePath).ToList();
        await base.SaveAsync();
    }

    protected override Task DoAfterSave()
    {
        // Device priority comes from the stored string parsed back into names, not from
        // RingtoneDevices directly.
        _ringerService.SetRingingDevicePriority(SettingsManager.Settings.RingtoneDeviceNames.StringToStringList());
        _ringerService.RingingInternalFileName = InternalRingtoneFile;
        _ringerService.RingingExternalFileName = ExternalRingtoneFile;
        _ringerService.UseRinging = UseRinging;
        return Task.CompletedTask;
    }

    private bool IsRingtoneDeviceChangeOrderUpPossible(AudioDevice value)
    {
        if (RingtoneDevices == null) return false;
        var selectedAudioDevice = RingtoneDevices.FirstOrDefault(x => x.Name == value?.Name);
        // Devices are matched by name; an unknown or null selection gives index -1, and index 0
        // has nothing above it, so both give false.
        return RingtoneDevices.IndexOf(selectedAudioDevice) - 1 >= 0;
    }
    /// <summary>
    /// The last index or an unknown device (-1) gives false.
    /// </summary>
    private bool IsRingtoneDeviceChangeOrderDownPossible(AudioDevice value)
    {
        if (RingtoneDevices == null) return false;
        var selectedAudioDevice = RingtoneDevices.FirstOrDefault(x => x.Name == value?.Name);
        var index = RingtoneDevices.IndexOf(selectedAudioDevice);
        return index >= 0 && index + 1 < RingtoneDevices.Count;
    }

    private async Task AddRingtonesAsync()
    {
        // The filter lists description and pattern pairs separated by '|', offering .wav and .mp3
        // files from the user's Music folder.
        var fileName = await _dialogService.GetFilePathDialog(
            Environment.GetFolderPath(Environment.SpecialFolder.MyMusic),
            "*.wav|*.wav|*.mp3|*.mp3");
        // A cancelled dialog or empty path adds nothing; a chosen file is handed to the ringer
        // service and reaches Ringtones through the bound stream.
        if (string.IsNullOrEmpty(fileName)) return;
        _ringerService.AddRingtone(fileName);
    }

    private void SetInternalRingtone(RingtoneProxy ringtone) => InternalRingtoneFile = ringtone.FilePath;
    private void SetExternalRingtone(RingtoneProxy ringtone) => ExternalRingtoneFile = ringtone.FilePath;
    
    /// <summary>
    /// Removal goes through the service; the bound stream then drops and disposes the proxy.
    /// </summary>
    private void RemoveRingtone(RingtoneProxy ringtone) => _ringerService.RemoveRingtone(ringtone.Ringtone);

    /// <summary>
    /// With no device selected nothing plays and a completed task is returned.
    /// </summary>
    private Task StartRingingAsync(RingtoneProxy ringtone)
        => SelectedRingtoneDevice == null
            ? Task.CompletedTask
            : _ringerService.StartRingingAsync(ringtone.Ringtone, SelectedRingtoneDevice.Name);

    private string GetOrderedRingToneDeviceNames()
    {
        var names = new List<string>(RingtoneDevices.Select(device => device.Name));
        return names.StringListToQuotedString();
    }

    private void DeleteDeviceFromList()
    {
        var selectedAudioDevice = RingtoneDevices.FirstOrDefault(x => x.Name == SelectedRingtoneDevice?.Name);
        // When no device matches, Remove gets null and the collection stays unchanged.
        RingtoneDevices?.Remove(selectedAudioDevice);
    }

    private void RingtoneDeviceChangeOrderUp()
    {
        var selectedAudioDevice = RingtoneDevices.FirstOrDefault(x => x.Name == SelectedRingtoneDevice?.Name);
        var index = RingtoneDevices.IndexOf(selectedAudioDevice);
        // From index 2 the device moves to 1, and from index 1 to 0; the clamp keeps the target at
        // 0 or above.
        RingtoneDevices.Move(index, index - 1 <= 0 ? 0 : index - 1);
    }

    private void RingtoneDeviceChangeOrderDown()
    {
        var selectedAudioDevice = RingtoneDevices.FirstOrDefault(x => x.Name == SelectedRingtoneDevice?.Name);
        var index = RingtoneDevices.IndexOf(selectedAudioDevice);
        // At the last index the target equals the source, so nothing moves.
        RingtoneDevices.Move(index, index + 1 >= RingtoneDevices.Count ? index : index + 1);
    }

    /// <summary>
    /// base.Dispose still runs on every call, after the guard.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                CommandRingtoneDeviceChangeOrderDown?.Dispose();
                CommandRingtoneDeviceChangeOrderUp?.Dispose();
                DeleteRingtoneDeviceCommand?.Dispose();
                AddRingtoneCommand?.Dispose();
                SetInternalRingtoneCommand?.Dispose();
                SetExternalRingtoneCommand?.Dispose();
                RemoveRingtoneCommand?.Dispose();
                PlayRingtoneCommand?.Dispose();
                StopRingtoneCommand?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
