namespace CYTEREN.UI.Models.Dialogs.Settings;

/// <summary>
/// The sections within the settings categories, one per section view model.
/// </summary>
public enum SettingsSection
{
    UserAccountProfile,
    UserAccountCredentials,
    UserAccountChangePassword,
    TelephonyAudio,
    TelephonyRingtones,
    TelephonyDisplayNumber,
    TelephonyBusylight,
    ChatNotifications,
    ChatReceiveFiles,
    ChatStatus,
    PersonalizationDisplay,
    PersonalizationHotKeys,
    BrowserWebView,
    BrowserDoorCameras,
    Voicemail,
    Redirections,
    FmcPhones
}
