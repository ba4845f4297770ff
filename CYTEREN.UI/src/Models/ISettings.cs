/*
 * Declares the settings that the application reads and writes: server and login data, window
 * placement and behaviour, ringtones and audio devices, chat notifications and file folders,
 * logging, automatic away and presence, auto-update, expert mode, fax and TAPI caller ID options,
 * theme and culture. Every member but the last can be both read and written. The last is an
 * observable that only reports changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using CYTEREN.Domain.Models.Phone;

namespace CYTEREN.UI.Models;

/// <summary>
/// The user settings as the application reads and writes them through SettingsManager.Settings.
/// </summary>
public interface ISettings
{
    /// <summary>
    /// The nullable strings may hold no value at all, so readers must handle null; the value-type
    /// settings always have a value.
    /// </summary>
    string? NetworkHost { get; set; }
    string? LoginId { get; set; }
    string? Password { get; set; }
    int UciPort { get; set; }
    bool SavePassword { get; set; }
    bool UseSoftPhone { get; set; }
    string? ManualWebPortOverride { get; set; }
    bool SuppressCloseMessage { get; set; }
    bool StartAutomatically { get; set; }
    /// <summary>
    /// The window's state, size and position are stored together with a DPI value.
    /// </summary>
    WindowState WindowState { get; set; }
    double Dpi { get; set; }
    double Height { get; set; }
    double Width { get; set; }
    double Left { get; set; }
    double Top { get; set; }
    bool StartMinimized { get; set; }
    bool MinimizeToTrayIcon { get; set; }
    bool Topmost { get; set; }
    /// <summary>
    /// A list, not a single value: callers change the stored list through this reference or replace
    /// it through the setter.
    /// </summary>
    List<string> RingtoneFiles { get; set; }
    string? InternalRingtoneFile { get; set; }
    string? ExternalRingtoneFile { get; set; }
    string? MicrophoneDeviceNames { get; set; }
    string? SpeakerDeviceNames { get; set; }
    string? RingtoneDeviceNames { get; set; }
    bool UseRinging { get; set; }
    bool UseKuandoBusyLight { get; set; }
    bool HideOwnCountryCode { get; set; }
    bool AcceptIncomingImagesAutomatically { get; set; }
    bool ShowNotificationOnNewChatMessage { get; set; }
    bool PlaySoundOnNewChatMessage { get; set; }
    string? ReceivedFilesFolder { get; set; }
    string? SentFilesFolder { get; set; }
    string? SoundFileOnNewChatMessage { get; set; }
    /// <summary>
    /// These are plain integers, and the interface sets no range for them.
    /// </summary>
    int MaxCountArchiveFiles { get; set; }
    int LogLevel { get; set; }
    bool TraceLocalAudio { get; set; }
    bool WriteFullDump { get; set; }
    string? AutoAwayMessage { get; set; }
    string? AutoPresenceOutlookMeetingMessage { get; set; }
    string? AutoPresenceOfflineMessage { get; set; }
    /// <summary>
    /// The idle trigger works together with the number of seconds stored in AutoAwayIdleSeconds.
    /// </summary>
    bool AutoAwayIdle { get; set; }
    int AutoAwayIdleSeconds { get; set; }
    bool AutoAwayScreenSaver { get; set; }
    bool AutoAwayComputerLocked { get; set; }
    bool AutoAwayOutlookMeeting { get; set; }
    bool IsImProviderActivated { get; set; }
    bool CheckRegisteredImProvider { get; set; }
    bool IsAutoUpdateCheckEnabled { get; set; }
    string? AutoUpdateCheckSkipVersion { get; set; }
    bool UseExpertMode { get; set; }
    string? CustomNeonDashboardHost { get; set; }
    string? CustomNeonJoinMeetingHost { get; set; }
    string? CustomNeonPbxId { get; set; }
    string? CustomNeonToken { get; set; }
    bool ConfigureFaxPrinterOnStart { get; set; }
    PhoneNumberFormat TapiCallerIdFormat { get; set; }
    /// <summary>
    /// Theme is nullable, so "no theme stored" can be told apart from any stored theme. Culture is
    /// not nullable.
    /// </summary>
    Theme? Theme { get; set; }
    CultureInfo Culture { get; set; }
    /// <summary>
    /// The only read-only member: it reports changes of a setting instead of storing one, so
    /// subscribers have to dispose their subscriptions.
    /// </summary>
    IObservable<bool> ShowInternalNumberOnFavoriteChanged { get; }
}
