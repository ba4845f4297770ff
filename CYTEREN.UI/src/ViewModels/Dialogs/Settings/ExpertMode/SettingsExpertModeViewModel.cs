/*
 * Builds the expert-mode settings page: a searchable list of the public properties of
 * Models.Settings, minus the names in HiddenProperties. On each activation it reflects over the
 * settings type and wraps each remaining property with its current value, a category, a default
 * and an optional Apply callback. It feeds these entries to a DynamicData list that is filtered by
 * SearchTerm and bound to ExpertModeSettingsProperties. _allSettingsProperties holds the full
 * unfiltered set, and GetChangedState, SaveAsync and ResetSettings all work on it, so they need
 * the page to have been activated first. Saving calls SetValue and then Apply on each changed
 * entry, and every reset is chained into the base SaveCommand.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Reflection;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.SIP.Interfaces;
using CYTEREN.Domain.Services.TAPI.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.ExpertMode;

/// <summary>
/// IActivatableViewModel lets the view drive WhenActivated through Activator, so the entry list is
/// built only on activation and is rebuilt on each later activation.
/// </summary>
public class SettingsExpertModeViewModel : SettingsCategoryViewModel, IActivatableViewModel
{
    private readonly IBusyLightService _busyLightService;
    private readonly IDialogService _dialogService;
    private readonly IPhoneNumberConverterService _phoneNumberConverterService;
    private readonly ISipService _sipService;
    private readonly IStatusService _statusService;
    private readonly ITapiService _tapiService;
    private readonly IUpdateService _updateService;
    /// <summary>
    /// Keeps the link from ResetSettingsCommand to SaveCommand alive until Dispose releases it.
    /// </summary>
    private readonly IDisposable _resetSettingsSaveSubscribe;
    /// <summary>
    /// Matched exactly and case-sensitively against property names. A hidden property gets no
    /// entry, so this page never lists, compares, saves or resets it.
    /// </summary>
    private static readonly string[] HiddenProperties = { "Password", "StartAutomatically", "WindowState", "Dpi", "Height", "Width", "Left", "Top", "InternalRingtoneFile", "ExternalRingtoneFile", "UseRinging", "MicrophoneDeviceNames", "SpeakerDeviceNames", "RingtoneDeviceNames", "RingtoneFiles", "Theme", "Culture", "CustomNeonDashboardHost", "CustomNeonJoinMeetingHost", "CustomNeonPbxId", "CustomNeonToken", "ShowInternalNumberOnFavoriteChanged" };
    private bool _disposed;
    /// <summary>
    /// Filtered view that DynamicData's Bind fills. It stays null until the first activation
    /// subscribes the pipeline.
    /// </summary>
    private ReadOnlyObservableCollection<ExpertModeSettingsProperty>? _expertModeSettingsProperties;
    /// <summary>
    /// Every visible entry, whatever the search term, replaced as a whole on each activation.
    /// </summary>
    private ExpertModeSettingsProperty[]? _allSettingsProperties;

    public SettingsExpertModeViewModel(SettingsViewModel settingsViewModel,
        IDialogService? dialogService = null,
        IStatusService? statusService = null,
        IBusyLightService? busyLightService = null,
        ISipService? sipService = null,
        ITapiService? tapiService = null,
        IUpdateService? updateService = null,
        IPhoneNumberConverterService? phoneNumberConverterService = null,
        IScheduler? scheduler = null) : base(settingsViewModel)
    {
        // A service passed in is used as given, and a null argument falls back to Splat's global
        // Locator at construction time.
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>();
        _statusService = statusService ?? Locator.Current.GetService<IStatusService>();
        _busyLightService = busyLightService ?? Locator.Current.GetService<IBusyLightService>();
        _sipService = sipService ?? Locator.Current.GetService<ISipService>();
        _tapiService = tapiService ?? Locator.Current.GetService<ITapiService>();
        _updateService = updateService ?? Locator.Current.GetService<IUpdateService>();
        _phoneNumberConverterService =
            phoneNumberConverterService ?? Locator.Current.GetService<IPhoneNumberConverterService>();

        // Runs each time the view activates, and everything registered on disposable is torn down
        // on deactivation.
        this.WhenActivated(disposable =>
        {
            SourceList<ExpertModeSettingsProperty> sourceList = new();
            // Values are read from the live settings object at this moment, so each activation
            // starts from the stored state and drops the entry objects of earlier activations,
            // including any unsaved edits in them.
            _allSettingsProperties = typeof(Models.Settings).GetProperties().Where(IsVisibleProperty)
                .Select(CreateSettingsProperty).ToArray();
            sourceList
                .AddRange(_allSettingsProperties);

            // WhenValueChanged emits the current SearchTerm first, so a null term gives an
            // accept-all predicate and the list starts unfiltered. Lower-casing the term once here
            // matches the lower-cased names and descriptions that FilterFavorites compares
            // against.
            IObservable<Func<ExpertModeSettingsProperty, bool>> innerSource = this
                .WhenValueChanged(x => x.SearchTerm)
                .Select(searchTerm => searchTerm?.ToLower())
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Select(FilterFavorites);

            sourceList
                .Connect()
                .Filter(innerSource, ListFilterPolicy.ClearAndReplace)
                .Bind(out _expertModeSettingsProperties)
                .Subscribe()
                .DisposeWith(disposable);
            // The source list shares the activation scope with its pipeline, so both end on
            // deactivation.
            sourceList.DisposeWith(disposable);
        });

        // ResetSettings runs synchronously. Each time it finishes, its Unit result invokes the
        // base SaveCommand through InvokeCommand, subject to that command's CanExecute, so a reset
        // is saved straight away.
        ResetSettingsCommand = ReactiveCommand.Create(ResetSettings);
        _resetSettingsSaveSubscribe = ReactiveCommandMixins.InvokeCommand<Unit, Unit>(ResetSettingsCommand, SaveCommand);
    }

    public override SettingsCategory SettingsCategory => SettingsCategory.ExpertMode;

    public override string Title => LocalizationResource.SettingsExpertModeTitle;
    public override string Description => LocalizationResource.SettingsExpertModeDescription;

    public override Uri ImageUri => Various.ImageManager.GetIconUri("expert_mode.svg");

    public ReadOnlyObservableCollection<ExpertModeSettingsProperty>? ExpertModeSettingsProperties =>
        _expertModeSettingsProperties;

    /// <summary>
    /// Fody's [Reactive] raises property-changed on every set, and that is what feeds
    /// WhenValueChanged and re-filters the list.
    /// </summary>
    [Reactive] public string? SearchTerm { get; set; }

    public ReactiveCommand<Unit, Unit> ResetSettingsCommand { get; }
    public ViewModelActivator Activator { get; } = new();

    /// <summary>
    /// Reports Changed as soon as any visible entry differs from its origin value, even one
    /// currently filtered out by the search. Otherwise the base class decides.
    /// </summary>
    public override SettingsChangedState GetChangedState()
    {
        // The comparison uses Equals, so two equal boxed values that are separate objects do not
        // count as changed.
        if (_allSettingsProperties.Any(settingsProperty =>
                !Equals(settingsProperty.Value, settingsProperty.OriginValue)))
        {
            return SettingsChangedState.Changed;
        }

        return base.GetChangedState();
    }

    public override Task SaveAsync()
    {
        // Only entries whose Value no longer Equals OriginValue are processed. Unchanged entries
        // are skipped entirely, so their Apply callbacks do not run.
        foreach (ExpertModeSettingsProperty? expertModeSettingsProperty in _allSettingsProperties
                     .Where(settingsProperty => !Equals(settingsProperty.Value, settingsProperty.OriginValue)))
        {
            // SetValue is called before Apply and outside the try, so an exception from SetValue
            // ends the loop. A failing Apply is only logged, and the remaining entries are still
            // processed.
            expertModeSettingsProperty.SetValue();
            try
            {
                // Apply is null for entries that have no service to notify, and ?.Invoke skips
                // those.
                expertModeSettingsProperty.Apply?.Invoke(expertModeSettingsProperty.Value);
            }
            catch (Exception exc)
            {
                Logger.Error(exc);
            }
        }

        // The base save runs only after every changed entry has been handled.
        return base.SaveAsync();
    }

    /// <summary>
    /// Guards entry to the page. Once UseExpertMode is true, the warning dialog is never shown
    /// again.
    /// </summary>
    public override bool CanNavigate()
    {
        if (Various.SettingsManager.Settings.UseExpertMode)
        {
            return true;
        }

        // OpenDialog returns a result that is compared below, and the null-forgiving operator
        // asserts that one is always returned.
        DialogResult dialogResult = _dialogService.OpenDialog(
            new MessageViewModel(LocalizationResource.CommonNotice, LocalizationResource.SettingsExpertModeWarningText,
                LocalizationResource.SettingsExpertModeWarningConfirm))!;
        // Only the primary (confirm) result opens the page, and any other result, such as a
        // cancel, returns false and blocks navigation.
        if (dialogResult == DialogResult.Primary)
        {
            // The flag is written directly on the live settings object rather than through an
            // entry and SaveAsync, so it is already set when this method returns true.
            Various.SettingsManager.Settings.UseExpertMode = true;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Calls ResetValue on every visible entry, including those hidden by the current search.
    /// Properties in HiddenProperties have no entry and are left alone.
    /// </summary>
    private void ResetSettings()
    {
        foreach (ExpertModeSettingsProperty expertModeSettingsProperty in _allSettingsProperties)
        {
            expertModeSettingsProperty.ResetValue();
        }
    }

    private bool IsVisibleProperty(PropertyInfo propertyInfo)
    {
        return !HiddenProperties.Contains(propertyInfo.Name);
    }

    /// <summary>
    /// Returns a predicate bound to one search term, which DynamicData calls for each entry. Name
    /// is checked before Description, and the first hit wins. Example: the term "log" matches an
    /// entry named "LogLevel" because "loglevel" contains "log". ToLower uses the current culture
    /// on both sides.
    /// </summary>
    private Func<ExpertModeSettingsProperty, bool> FilterFavorites(string? searchTerm)
    {
        return expertModeSettingsProperty =>
        {
            // A null or empty term accepts every entry, which is also the state before the user
            // types anything.
            if (string.IsNullOrEmpty(searchTerm))
            {
                return true;
            }

            if (expertModeSettingsProperty.Name.ToLower().Contains(searchTerm))
            {
                return true;
            }

            if (expertModeSettingsProperty.Description.ToLower().Contains(searchTerm))
            {
                return true;
            }

            return false;
        };
    }

    private ExpertModeSettingsProperty CreateSettingsProperty(PropertyInfo propertyInfo)
    {
        // The current value is read through reflection from the live settings object and becomes
        // the entry's starting value.
        object? value = propertyInfo.GetValue(Various.SettingsManager.Settings);
        ExpertModeCategory category = ExpertModeCategory.Unknown;
        object? defaultValue = default;
        Action<object?>? apply = default;
        // A name with no case below keeps category Unknown, a null defaultValue and no Apply
        // callback.
        switch (propertyInfo.Name)
        {
            case nameof(Models.Settings.NetworkHost):
                category = ExpertModeCategory.Connection;
                break;
            case nameof(Models.Settings.LoginId):
                category = ExpertModeCategory.Connection;
                break;
            case nameof(Models.Settings.Password):
                category = ExpertModeCategory.Connection;
                break;
            case nameof(Models.Settings.UciPort):
                category = ExpertModeCategory.Connection;
                defaultValue = Models.Settings.DefaultUciPort;
                break;
            case nameof(Models.Settings.SavePassword):
                category = ExpertModeCategory.Connection;
                break;
            case nameof(Models.Settings.ManualWebPortOverride):
                category = ExpertModeCategory.Connection;
                break;
            case nameof(Models.Settings.UseSoftPhone):
                category = ExpertModeCategory.Connection;
                defaultValue = Models.Settings.DefaultUseSoftPhone;
                break;
            case nameof(Models.Settings.SuppressCloseMessage):
                category = ExpertModeCategory.View;
                break;
            case nameof(Models.Settings.StartAutomatically):
                category = ExpertModeCategory.Unknown;
                break;
            case nameof(Models.Settings.WindowState):
                category = ExpertModeCategory.View;
                defaultValue = Models.Settings.DefaultWindowState;
                break;
            case nameof(Models.Settings.Dpi):
                category = ExpertModeCategory.View;
                defaultValue = Models.Settings.DefaultDpi;
                break;
            case nameof(Models.Settings.Height):
                category = ExpertModeCategory.View;
                defaultValue = Models.Settings.DefaultHeight;
                break;
            case nameof(Models.Settings.Width):
                category = ExpertModeCategory.View;
                defaultValue = Models.Settings.DefaultWidth;
                break;
            case nameof(Models.Settings.Left):
                category = ExpertModeCategory.View;
                break;
            case nameof(Models.Settings.Top):
                category = ExpertModeCategory.View;
                break;
            case nameof(Models.Settings.StartMinimized):
                category = ExpertModeCategory.View;
                break;
            case nameof(Models.Settings.MinimizeToTrayIcon):
                category = ExpertModeCategory.View;
                break;
            case nameof(Models.Settings.Topmost):
                category = ExpertModeCategory.View;
                break;
            case nameof(Models.Settings.RingtoneFiles):
                category = ExpertModeCategory.Ringing;
                break;
            case nameof(Models.Settings.InternalRingtoneFile):
                category = ExpertModeCategory.Ringing;
                defaultValue = Models.Settings.DefaultInternalRingtoneFile;
                break;
            case nameof(Models.Settings.ExternalRingtoneFile):
                category = ExpertModeCategory.Ringing;
                defaultValue = Models.Settings.DefaultExternalRingtoneFile;
                break;
            case nameof(Models.Settings.MicrophoneDeviceNames):
                category = ExpertModeCategory.Voice;
                defaultValue = Models.Settings.DefaultMicrophoneDeviceName;
                break;
            case nameof(Models.Settings.SpeakerDeviceNames):
                category = ExpertModeCategory.Telephony;
                defaultValue = Models.Settings.DefaultSpeakerDeviceName;
                break;
            case nameof(Models.Settings.RingtoneDeviceNames):
                category = ExpertModeCategory.Ringing;
                defaultValue = Models.Settings.DefaultRingtoneDeviceName;
                break;
            case nameof(Models.Settings.UseRinging):
                category = ExpertModeCategory.Ringing;
                defaultValue = Models.Settings.DefaultUseRinging;
                break;
            case nameof(Models.Settings.UseKuandoBusyLight):
                // Each Apply callback pushes the saved value into a running service. The type
                // pattern makes the callback do nothing when the boxed value is not of the
                // expected type, for example null.
                apply = obj =>
                {
                    if (obj is not bool useKuandoBusyLight)
                    {
                        return;
                    }

                    _busyLightService.UseKuandoBusyLight = useKuandoBusyLight;
                };
                category = ExpertModeCategory.Telephony;
                defaultValue = Models.Settings.DefaultUseKuandoBusyLight;
                break;
            case nameof(Models.Settings.KuandoBusyLightRingingSound):
                category = ExpertModeCategory.Telephony;
                defaultValue = Models.Settings.DefaultKuandoBusyLightRingingSound;
                break;
            case nameof(Models.Settings.KuandoBusyLightRingingVolume):
                category = ExpertModeCategory.Telephony;
                defaultValue = Models.Settings.DefaultKuandoBusyLightRingingVolume;
                break;
            case nameof(Models.Settings.HideOwnCountryCode):
                category = ExpertModeCategory.Telephony;
                apply = obj =>
                {
                    if (obj is not bool hideOwnCountryCode)
                    {
                        return;
                    }

                    _phoneNumberConverterService.HideOwnCountryCode = hideOwnCountryCode;
                };
                break;
            case nameof(Models.Settings.MaxCountArchiveFiles):
                category = ExpertModeCategory.Logging;
                defaultValue = Models.Settings.DefaultMaxCountArchiveFiles;
                break;
            case nameof(Models.Settings.LogLevel):
                // LogLevel is applied only when it arrives as a boxed int. The level then goes to
                // the NLog configurator and, through the ?. guards, to the SIP and TAPI services
                // when those are present.
                apply = obj =>
                {
                    if (obj is not int value)
                    {
                        return;
                    }

                    SolvaRia.Utils.Utils.NLogConfigurator.SetLogLevel(value);
                    _sipService?.SetLogLevelAsync(value);
                    _tapiService?.SetLogLevelAsync(value);
                };
                category = ExpertModeCategory.Logging;
                defaultValue = Models.Settings.DefaultLogLevel;
                break;
            case nameof(Models.Settings.TraceLocalAudio):
                // TraceLocalAudio is forwarded only as a bool, and only when a SIP service is
                // present.
                apply = obj =>
                {
                    if (obj is not bool traceLocalAudio)
                    {
                        return;
                    }

                    _sipService?.SetRecordLocalAudioAsync(traceLocalAudio);
                };
                category = ExpertModeCategory.Logging;
                defaultValue = Models.Settings.DefaultTraceLocalAudio;
                break;
            case nameof(Models.Settings.WriteFullDump):
                category = ExpertModeCategory.Logging;
                defaultValue = Models.Settings.DefaultWriteFullDump;
                break;
            case nameof(Models.Settings.AutoAwayMessage):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultAutoAwayIdleMessage;
                break;
            case nameof(Models.Settings.AutoPresenceOutlookMeetingMessage):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultAutoPresenceOutlookMeetingMessage;
                break;
            case nameof(Models.Settings.AutoPresenceOfflineMessage):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultAutoPresenceOfflineMessage;
                break;
            case nameof(Models.Settings.AutoAwayIdle):
                // The argument is discarded, and the callback only calls UpdateIdleTime.
                // AutoAwayIdle and AutoAwayIdleSeconds share this same callback.
                apply = _ => { _statusService.UpdateIdleTime(); };
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultAutoAwayIdle;
                break;
            case nameof(Models.Settings.AutoAwayIdleSeconds):
                apply = _ => { _statusService.UpdateIdleTime(); };
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultAutoAwayIdleSeconds;
                break;
            case nameof(Models.Settings.AutoAwayScreenSaver):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultAutoAwayScreenSaver;
                break;
            case nameof(Models.Settings.AutoAwayComputerLocked):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultAutoAwayComputerLocked;
                break;
            case nameof(Models.Settings.AutoAwayOutlookMeeting):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultAutoAwayOutlookMeeting;
                break;
            case nameof(Models.Settings.IsImProviderActivated):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultIsImProviderActivated;
                break;
            case nameof(Models.Settings.CheckRegisteredImProvider):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultCheckRegisteredImProvider;
                break;
            case nameof(Models.Settings.CustomNeonDashboardHost):
                category = ExpertModeCategory.Unknown;
                break;
            case nameof(Models.Settings.CustomNeonJoinMeetingHost):
                category = ExpertModeCategory.Unknown;
                break;
            case nameof(Models.Settings.CustomNeonPbxId):
                category = ExpertModeCategory.Unknown;
                break;
            case nameof(Models.Settings.CustomNeonToken):
                category = ExpertModeCategory.Unknown;
                break;
            case nameof(Models.Settings.Language):
                category = ExpertModeCategory.View;
                defaultValue = Models.Settings.DefaultLanguage;
                break;
            case nameof(Models.Settings.Theme):
                category = ExpertModeCategory.View;
                defaultValue = Models.Settings.DefaultTheme;
                break;
            case nameof(Models.Settings.ConfigureFaxPrinterOnStart):
                category = ExpertModeCategory.Fax;
                defaultValue = Models.Settings.DefaultConfigureFaxPrinterOnStart;
                break;
            case nameof(Models.Settings.ShowInternalNumberOnFavorite):
                category = ExpertModeCategory.View;
                defaultValue = Models.Settings.DefaultShowInternalNumberOnFavorite;
                break;
            case nameof(Models.Settings.TapiCallerIdFormat):
                // Only a boxed PhoneNumberFormat reaches the TAPI service, and any other value is
                // ignored.
                apply = obj =>
                {
                    if (obj is not PhoneNumberFormat phoneNumberFormat)
                    {
                        return;
                    }

                    _tapiService?.SetTapiCallerIdFormat(phoneNumberFormat);
                };
                category = ExpertModeCategory.Telephony;
                defaultValue = Models.Settings.DefaultTapiCallerIdFormat;
                break;
            case nameof(Models.Settings.SoundFileOnNewChatMessage):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultSoundFileOnNewChatMessage;
                break;
            case nameof(Models.Settings.SentFilesFolder):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultSentFilesFolder;
                break;
            case nameof(Models.Settings.ReceivedFilesFolder):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultReceivedFilesFolder;
                break;
            case nameof(Models.Settings.PlaySoundOnNewChatMessage):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultPlaySoundOnNewChatMessage;
                break;
            case nameof(Models.Settings.ShowNotificationOnNewChatMessage):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultShowNotificationOnNewChatMessage;
                break;
            case nameof(Models.Settings.AcceptIncomingImagesAutomatically):
                category = ExpertModeCategory.Chat;
                defaultValue = Models.Settings.DefaultAcceptIncomingImagesAutomatically;
                break;
            case nameof(Models.Settings.IsAutoUpdateCheckEnabled):
                // A bool value switches the update service's automatic check on or off right after
                // saving.
                apply = obj =>
                {
                    if (obj is not bool isAutoUpdateEnabled)
                    {
                        return;
                    }

                    _updateService.ToggleAutoUpdateCheck(isAutoUpdateEnabled);
                };
                category = ExpertModeCategory.AutoUpdate;
                defaultValue = Models.Settings.DefaultIsUpdateCheckEnabled;
                break;
            case nameof(Models.Settings.AutoUpdateCheckSkipVersion):
                // Only a non-null string is forwarded to SkipAutoUpdateCheckVersion, so saving a
                // null value does not call the update service.
                apply = obj =>
                {
                    if (obj is not string autoUpdateCheckSkipVersion)
                    {
                        return;
                    }

                    _updateService.SkipAutoUpdateCheckVersion(autoUpdateCheckSkipVersion);
                };
                category = ExpertModeCategory.AutoUpdate;
                defaultValue = Models.Settings.DefaultAutoUpdateCheckSkipVersion;
                break;
            case nameof(Models.Settings.UseExpertMode):
                category = ExpertModeCategory.Settings;
                // A literal false is used here instead of a Models.Settings constant. Because it
                // is non-null, the fallback below never replaces it.
                defaultValue = false;
                break;
        }

        // When no case set a default, or the listed default is null, GetDefaultValue supplies one
        // from the property type. Example: Left sets only a category, so if it is an int, its
        // default becomes 0. A string property with no default gets null.
        return new ExpertModeSettingsProperty(propertyInfo, value)
        {
            Apply = apply, Category = category, DefaultValue = defaultValue ?? GetDefaultValue(propertyInfo.PropertyType)
        };
    }

    /// <summary>
    /// Reference types default to null. For value types, Activator.CreateInstance returns a boxed
    /// zero-initialised instance, for example false for bool or 0 for int.
    /// </summary>
    private object? GetDefaultValue(Type type)
    {
        if (!type.IsValueType)
            return null;

        return System.Activator.CreateInstance(type);
    }

    /// <summary>
    /// The _disposed flag makes this class's own cleanup run only once, while base.Dispose is still
    /// called on every call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // The InvokeCommand subscription is released before the command it listens to is
                // disposed.
                _resetSettingsSaveSubscribe?.Dispose();
                ResetSettingsCommand?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
