/*
 * Holds the user's application settings as a plain object for XmlSerializer, with each value set
 * by the constructor starting from a public static default. XmlSerializer runs the parameterless
 * constructor first, so a setting missing from stored XML keeps its default. Most properties only
 * store values. Language and Theme forward to the global localization and theme managers instead.
 * ShowInternalNumberOnFavorite also publishes each change through an observable that replays the
 * latest value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Windows;
using System.Xml.Serialization;
using NLog;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Toasts;
using CYTEREN.UI.Models.Updater;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Various;
using CYTEREN.Utils;

namespace CYTEREN.UI.Models;

[Serializable]
public class Settings : ISettings
{
    /// <summary>
    /// These defaults are mutable static fields that the constructor reads, so changing one affects
    /// only Settings instances created afterwards.
    /// </summary>
    public static int DefaultUciPort = 5222;
    public static bool DefaultUseSoftPhone = true;
    public static WindowState DefaultWindowState = WindowState.Maximized;
    public static double DefaultDpi = 96d;
    public static double DefaultHeight = 1080d;
    public static double DefaultWidth = 1920d;
    public static string DefaultInternalRingtoneFile = "Ringing.wav";
    public static string DefaultExternalRingtoneFile = "Ringing.wav";
    public static string DefaultMicrophoneDeviceName = "Wave mapper communication";
    public static string DefaultSpeakerDeviceName = "Wave mapper communication";
    public static string DefaultRingtoneDeviceName = "Wave mapper";
    public static bool DefaultUseRinging = true;
    public static bool DefaultUseKuandoBusyLight = true;
    public static string DefaultKuandoBusyLightRingingSound = "Funky";
    public static int DefaultKuandoBusyLightRingingVolume;
    public static bool DefaultAcceptIncomingImagesAutomatically = true;
    public static bool DefaultShowNotificationOnNewChatMessage = true;
    public static bool DefaultPlaySoundOnNewChatMessage = true;
    /// <summary>
    /// Static initializers run once, in text order, when the type is first used. These two folder
    /// defaults call NativeUtils at that moment, and the sent-files path nests a localized folder
    /// name under the downloads folder.
    /// </summary>
    public static string DefaultReceivedFilesFolder = NativeUtils.GetKnownFolderPath(KnownFolder.Downloads);
    public static string DefaultSentFilesFolder = Path.Combine(NativeUtils.GetKnownFolderPath(KnownFolder.Downloads), LocalizationResource.DefaultFolderNameSentFiles);

    public static string DefaultSoundFileOnNewChatMessage = NativeUtils.GetKnownFolderPath(KnownFolder.Windows) + @"\Media\notify.wav";
    public static int DefaultMaxCountArchiveFiles = 5;
    public static int DefaultLogLevel = 4;
    public static bool DefaultTraceLocalAudio = false;
    public static bool DefaultWriteFullDump = false;
    /// <summary>
    /// Computed once at type initialization from the current thread's UI culture, so later culture
    /// changes do not alter this default.
    /// </summary>
    public static string DefaultLanguage = GetDefaultLanguageCode();
    /// <summary>
    /// Fully qualified so the name resolves to the Theme type rather than to this class's Theme
    /// property.
    /// </summary>
    public static Theme DefaultTheme = CYTEREN.UI.Models.Theme.Dark;
    public static string DefaultAutoAwayIdleMessage = string.Empty;
    public static string DefaultAutoPresenceOutlookMeetingMessage = string.Empty;
    public static string DefaultAutoPresenceOfflineMessage = string.Empty;
    public static bool DefaultAutoAwayIdle = true;
    public static int DefaultAutoAwayIdleSeconds = 300;
    public static bool DefaultAutoAwayScreenSaver = true;
    public static bool DefaultAutoAwayComputerLocked = true;
    public static bool DefaultAutoAwayOutlookMeeting = true;
    public static bool DefaultIsImProviderActivated = false;
    public static bool DefaultCheckRegisteredImProvider = true;
    public static bool DefaultIsUpdateCheckEnabled = true;
    public static string DefaultAutoUpdateCheckSkipVersion = string.Empty;
    public static bool DefaultShowInternalNumberOnFavorite = false;
    public static PhoneNumberFormat DefaultTapiCallerIdFormat = PhoneNumberFormat.International;
    public static bool DefaultConfigureFaxPrinterOnStart = true;

    private bool _showInternalNumberOnFavorite;
    /// <summary>
    /// A ReplaySubject with a buffer of one keeps the latest value, so each new subscriber
    /// immediately receives the current setting.
    /// </summary>
    private readonly ISubject<bool> _showInternalNumberOnFavoriteChanged = new ReplaySubject<bool>(1);

    public Settings()
    {
        UciPort = DefaultUciPort;
        UseSoftPhone = DefaultUseSoftPhone;
        WindowState = DefaultWindowState;
        Dpi = DefaultDpi;
        Height = DefaultHeight;
        Width = DefaultWidth;
        // Starts as an empty list rather than null, so callers can add entries without a null
        // check.
        RingtoneFiles = new List<string>();
        InternalRingtoneFile = DefaultInternalRingtoneFile;
        ExternalRingtoneFile = DefaultExternalRingtoneFile;
        MicrophoneDeviceNames = DefaultMicrophoneDeviceName;
        SpeakerDeviceNames = DefaultSpeakerDeviceName;
        RingtoneDeviceNames = DefaultRingtoneDeviceName;
        UseRinging = DefaultUseRinging;
        UseKuandoBusyLight = DefaultUseKuandoBusyLight;
        KuandoBusyLightRingingSound = DefaultKuandoBusyLightRingingSound;
        KuandoBusyLightRingingVolume = DefaultKuandoBusyLightRingingVolume;
        AcceptIncomingImagesAutomatically = DefaultAcceptIncomingImagesAutomatically;
        ShowNotificationOnNewChatMessage = DefaultShowNotificationOnNewChatMessage;
        PlaySoundOnNewChatMessage = DefaultPlaySoundOnNewChatMessage;
        ReceivedFilesFolder = DefaultReceivedFilesFolder;
        SentFilesFolder = DefaultSentFilesFolder;
        SoundFileOnNewChatMessage = DefaultSoundFileOnNewChatMessage;
        MaxCountArchiveFiles = DefaultMaxCountArchiveFiles;
        LogLevel = DefaultLogLevel;
        TraceLocalAudio = DefaultTraceLocalAudio;
        WriteFullDump = DefaultWriteFullDump;
        AutoAwayMessage = DefaultAutoAwayIdleMessage;
        AutoPresenceOutlookMeetingMessage = DefaultAutoPresenceOutlookMeetingMessage;
        AutoPresenceOfflineMessage = DefaultAutoPresenceOfflineMessage;
        AutoAwayIdle = DefaultAutoAwayIdle;
        AutoAwayIdleSeconds = DefaultAutoAwayIdleSeconds;
        AutoAwayScreenSaver = DefaultAutoAwayScreenSaver;
        AutoAwayComputerLocked = DefaultAutoAwayComputerLocked;
        AutoAwayOutlookMeeting = DefaultAutoAwayOutlookMeeting;
        IsImProviderActivated = DefaultIsImProviderActivated;
        CheckRegisteredImProvider = DefaultCheckRegisteredImProvider;
        IsAutoUpdateCheckEnabled = DefaultIsUpdateCheckEnabled;
        AutoUpdateCheckSkipVersion = DefaultAutoUpdateCheckSkipVersion;
        ConfigureFaxPrinterOnStart = DefaultConfigureFaxPrinterOnStart;
        // The field is written directly and the value is pushed by hand because the setter skips
        // equal values. The default false matches the field's initial false, so the setter would
        // emit nothing and leave the replay buffer empty.
        _showInternalNumberOnFavorite = DefaultShowInternalNumberOnFavorite;
        _showInternalNumberOnFavoriteChanged.OnNext(_showInternalNumberOnFavorite);
        TapiCallerIdFormat = DefaultTapiCallerIdFormat;

        // These setters change global state. Constructing any Settings instance, including during
        // deserialization, therefore resets the application's culture and theme to the defaults
        // before any stored values are applied.
        Language = DefaultLanguage;
        Theme = DefaultTheme;
    }

    /// <summary>
    /// Properties the constructor does not assign start at null, false or 0, for example
    /// NetworkHost, SavePassword and Left.
    /// </summary>
    public string? NetworkHost { get; set; }

    public string? LoginId { get; set; }
    public string? Password { get; set; }
    public int UciPort { get; set; }
    public bool SavePassword { get; set; }
    public bool UseSoftPhone { get; set; }

    public string? ManualWebPortOverride { get; set; }

    public bool SuppressCloseMessage { get; set; }
    public bool StartAutomatically { get; set; }

    public WindowState WindowState { get; set; }
    public double Dpi { get; set; }
    public double Height { get; set; }
    public double Width { get; set; }
    public double Left { get; set; }
    public double Top { get; set; }
    public bool StartMinimized { get; set; }
    public bool MinimizeToTrayIcon { get; set; }
    public bool Topmost { get; set; }
    public List<string> RingtoneFiles { get; set; }
    public string? InternalRingtoneFile { get; set; }
    public string? ExternalRingtoneFile { get; set; }
    public string? MicrophoneDeviceNames { get; set; }
    public string? SpeakerDeviceNames { get; set; }
    public string? RingtoneDeviceNames { get; set; }
    public bool UseRinging { get; set; }

    public bool UseKuandoBusyLight { get; set; }

    public string? KuandoBusyLightRingingSound { get; set; }

    public int KuandoBusyLightRingingVolume { get; set; }

    public bool HideOwnCountryCode { get; set; }

    public bool AcceptIncomingImagesAutomatically { get; set; }
    public bool ShowNotificationOnNewChatMessage { get; set; }
    public bool PlaySoundOnNewChatMessage { get; set; }
    public string? ReceivedFilesFolder { get; set; }
    public string? SentFilesFolder { get; set; }
    public string? SoundFileOnNewChatMessage { get; set; }
    public int MaxCountArchiveFiles { get; set; }
    public int LogLevel { get; set; }
    public bool TraceLocalAudio { get; set; }
    public bool WriteFullDump { get; set; }
    public string? AutoAwayMessage { get; set; }
    public string? AutoPresenceOutlookMeetingMessage { get; set; }
    public string? AutoPresenceOfflineMessage { get; set; }
    public bool AutoAwayIdle { get; set; }
    public int AutoAwayIdleSeconds { get; set; }
    public bool AutoAwayScreenSaver { get; set; }
    public bool AutoAwayComputerLocked { get; set; }
    public bool AutoAwayOutlookMeeting { get; set; }
    public bool IsImProviderActivated { get; set; }

    public bool CheckRegisteredImProvider { get; set; }

    public bool IsAutoUpdateCheckEnabled { get; set; }
    public string? AutoUpdateCheckSkipVersion { get; set; }
    public bool UseExpertMode { get; set; }

    public string? CustomNeonDashboardHost { get; set; }

    public string? CustomNeonJoinMeetingHost { get; set; }

    public string? CustomNeonPbxId { get; set; }

    public string? CustomNeonToken { get; set; }

    public bool ConfigureFaxPrinterOnStart { get; set; }
    public bool ShowInternalNumberOnFavorite
    {
        get => _showInternalNumberOnFavorite;
        set
        {
            // Equal values return early, so subscribers see only real changes. For example,
            // setting true twice emits once.
            if (_showInternalNumberOnFavorite == value)
            {
                return;
            }

            _showInternalNumberOnFavorite = value;
            _showInternalNumberOnFavoriteChanged.OnNext(value);
        }
    }

    public PhoneNumberFormat TapiCallerIdFormat { get; set; }

    /// <summary>
    ///     Two letter ISO Language Name such as de or en
    /// </summary>
    public string Language
    {
        // Derived rather than stored: it returns the two-letter name of the culture the
        // localization layer currently holds, for example de for de-DE.
        get => Culture.TwoLetterISOLanguageName;
        // new CultureInfo throws for a name it does not recognize, so a bad stored value fails
        // here. A valid code such as fr switches the whole application through Culture.
        set => Culture = new CultureInfo(value);
    }

    /// <summary>
    /// Nothing is stored in this object: get and set go straight to ThemeManager.CurrentTheme, so
    /// every Settings instance shares one theme.
    /// </summary>
    public Theme? Theme
    {
        get => ThemeManager.CurrentTheme;
        set => ThemeManager.CurrentTheme = value;
    }

    /// <summary>
    /// Excluded from XML because Language already persists the culture as a two-letter code. The
    /// getter reads LocalizationResource.Culture while the setter goes through
    /// LocalizationManager.ChangeCulture, so the value read back depends on that manager.
    /// </summary>
    [XmlIgnore] public CultureInfo Culture
    {
        get => LocalizationResource.Culture;
        set => LocalizationManager.ChangeCulture(value);
    }

    /// <summary>
    /// AsObservable hides the subject, so callers can subscribe but cannot push values. XmlIgnore
    /// keeps the serializer away from it.
    /// </summary>
    [XmlIgnore] public IObservable<bool> ShowInternalNumberOnFavoriteChanged => _showInternalNumberOnFavoriteChanged.AsObservable();

    /// <summary>
    /// Gets the two character code of the computer language, e.g. "de".
    /// </summary>
    /// <returns>System.String.</returns>
    private static string GetDefaultLanguageCode()
    {
        // Uses the UI culture rather than the formatting culture. For fr-CA this yields fr, which
        // is kept, while it-IT yields it, which falls back to en.
        string language = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
        return language is "de" or "fr" ? language : "en";
    }
}
